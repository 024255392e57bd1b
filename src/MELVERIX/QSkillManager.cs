/*
 * Plays one combat round's skill on the client from data the server has already resolved.
 * StartRound turns the round data into QSkillEmitter, QSkillTarget and QBuffTarget objects, picks
 * a SkillDisplayCfg, and starts the skill after a delay while the skill name is shown. From there
 * the round is a chain of timed QEventCenter events. Call_StartSkill leads to prepare, move-to or
 * attack; AttackEnd_Handler moves the actor back; Call_MoveEnd calls Call_RoundEnd_Api, which asks
 * QFightData to end the round. Beast skills go through LoadBeast and BeastAction_Handler instead.
 * All handlers share the per-round fields, so Create must register them and Destroy must
 * unregister them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QSkillManager
    {
        /// <summary>
        /// In Call_ChangeCamera, a sequence item whose CameraId minus one equals this value
        /// (CameraId 401) is not sent as a camera timer event. It goes to ChangeCamera_DealWithHL,
        /// which passes the item's delay and duration to FightController.StartSkillHL.
        /// </summary>
        public const int SKILL_HL_EFFECT_CAMERA = 400;

        /// <summary>
        /// Bit flags that callers combine with | and pass to SyncBuff, which tests each bit on its
        /// own. Each value is a distinct power of two, so any mix fits in one int. For example,
        /// LoadBeast sends ADD_HP | SPEED_UP = 2 + 8 = 10, and Call_AttackedHurt sends SUCK_HP |
        /// REVIVE_HP = 1 + 4 = 5.
        /// </summary>
        public enum QSyncBuffType
        {
            SUCK_HP = 1,//吸血
            ADD_HP = 2,
            REVIVE_HP = 4,//恢复血量
            SPEED_UP = 8,//加速
            ADD_ENERGY = 16,
        }

        /// <summary>
        /// Set only by Create. Every lookup by position (actors, respawn transforms, effect
        /// cameras, the actor array) goes through it, so a manager built with the bare constructor
        /// cannot run a round.
        /// </summary>
        private QFightController FightController;

        //技能释放者
        public QSkillEmitter skillEmitter;

        //技能受击者
        private List<QSkillTarget> skillTargets;

        //Buff/DeBuff的施加者
        private List<QBuffTarget> buffTargets;

        /// <summary>
        /// ShowEffect_Handler fills this for effect configs 1395 and 1396. The key is attacker
        /// position * 1000000 + target position * 10000 + effect id; for example, attacker 2,
        /// target 8 and effect 1395 give 2081395. The first object stored for a key is kept, and
        /// later effects with the same key are not added.
        /// </summary>
        public Dictionary<int, GameObject> Guardian12SkillEffectDic = new Dictionary<int, GameObject>();
        /// <summary>
        /// The entry for effect 10011 is replaced only when it is missing or its object has been
        /// destroyed. SyncBuffEffect_Handler uses the ON_DYING key as a marker: it adds the key
        /// with a null value before showing the effect, and removes it (destroying any stored
        /// object) when the low-hp flag turns to -1.
        /// </summary>
        public Dictionary<int, GameObject> CachedSpecialSkillEffectDic = new Dictionary<int, GameObject>();//技能特效Cache，记录技能ID和对应的特效对象

        /// <summary>
        /// Replaced on every StartRound from the round data. DoDead and CheckDeathSummonBuff read
        /// its Count, so a round must have started before any damage event reaches them.
        /// </summary>
        private List<DeathSummonCombaterDto> deathSummonCombaters;

        /// <summary>
        /// Loaded in StartRound for the emitter's skill id. Its SkillType decides how the display
        /// id is chosen, whether Call_Attack spends energy, and whether Call_RoundEnd_Api runs
        /// ControllEnemy.
        /// </summary>
        private SkillCfg skillCfg;
        /// <summary>
        /// Chosen in StartRound, with display id 102 used whenever the lookup gives zero or less.
        /// Nearly every timing in the round comes from it: ready action, move to and back, attack
        /// delay, hit displays, hurt notifications, camera lists, shakes and beast actions.
        /// </summary>
        private SkillDisplayCfg skillDisplayCfg;

        /// <summary>
        /// Set true by ChangeCamera_Handler for any item with a nonzero CameraId, and set false by
        /// ChangeCameraFinished. CameraShake_Handler and EnableGestureAfterShake_Handler read it so
        /// that a shake ending during a camera sequence does not turn gesture input back on early.
        /// </summary>
        private bool isChangingCamera;

        //用于镜头移动的备份
        private Transform backupParent;
        /// <summary>
        /// Call_ChangeCamera saves the camera's parent, local pose and field of view here before a
        /// sequence runs, and a CameraId -2 item tweens back to them. Call_RoundEnd_Api nulls
        /// backupParent, so a -2 item that fires after the round has ended does nothing.
        /// </summary>
        private Vector3 backupLocalPos;
        private Vector3 backupLocalRot;
        /// <summary>
        /// Restored by the -2 item only when the current field of view differs from this value by
        /// more than 0.05.
        /// </summary>
        private float backupFov;

        //临时怒气，用于野兽播放时判定除怒
        private int tempAnger;

        //是否已经播放野兽动作
        private bool hasPlayBeastSkill;

        //攻击时候等待被击的时间
        private float attackAndHurtNotifyOffTime;

        //受击者的被动技能触发的buff持续时间
        private float buffDelayTime;

        /// <summary>
        /// Position of the enemy taken over by a control-enemy skill. ControllEnemy stores it and
        /// ControllEnemyReset reads it to swap back. It keeps its value between rounds until the
        /// next ControllEnemy call.
        /// </summary>
        private int beControlledActorId;

        //是否已经触发了死亡召唤怪物的buff
        private bool isTriggerDeathSummonBuff = false;

        /// <summary>
        /// Leaves FightController unset and registers no events. Create does both, so it is the
        /// constructor to use.
        /// </summary>
        public QSkillManager()
        {

        }

        /// <summary>
        /// The registered handlers refer to this instance. Every manager made here needs a matching
        /// Destroy, or the event center keeps calling its handlers with stale round state.
        /// </summary>
        public static QSkillManager Create(QFightController fightController)
        {
            QSkillManager skillManager = new QSkillManager();
            skillManager.FightController = fightController;
            skillManager.RegisterEvent();
            return skillManager;
        }

        /// <summary>
        /// Clears the round references, cancels pending camera-change and camera-finish timers and
        /// every buff timer, then unregisters the handlers. Timers already sent under other event
        /// types, such as SKILL_NAME_DELAY callbacks, are not removed here.
        /// </summary>
        public void Destroy()
        {
            skillEmitter = null;
            skillTargets = null;
            buffTargets = null;

            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_TIMER_EFFECT_CHANGE_CAMERA);
            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_TIMER_EFFECT_CHANGE_CAMERA_FINISH);
            QEventCenter.Instance.ClearBuffTimer();

            UnregisterEvent();
        }

        #region 注册、反注册
        /// <summary>
        /// Each event type is bound to one handler. ShowEffect_Handler listens on both
        /// EVENT_SKILL_SHOW_EFFECT and BUFF_EVENT_SHOW_EFFECT, so ShowBuffEffect can send through
        /// either. Any handler added here needs the same entry in UnregisterEvent.
        /// </summary>
        private void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_PREPARE_END, PrepareEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_ATTACK_END, AttackEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_BEATTACKED, BeAttacked_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_BEATTACKED_ACTIION, BeAttackedAction_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_BEATTACKED_END, BeAttackedEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_BEAST_ACTION, BeastAction_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_BEAST_ACTION_END, BeastActionEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, ShowEffect_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.BUFF_EVENT_SHOW_EFFECT, ShowEffect_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TIMER_EFFECT_CHANGE_CAMERA, ChangeCamera_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_DROP_HP_FLOAT_TEXT, ShowDamage_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_PLAY_SOUND, PlaySoundEffect_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_RECEIVE_SKILL, ReceiveSkill_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.BUFF_ADD_BUFF, AddBuff_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.BUFF_SEND_BUFF_EFFECT, SendBuffEffect_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.BUFF_LIMIT_SKILL, BuffLimitSkill_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.BUFF_SYNC_BUFF_EFFECT, SyncBuffEffect_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.BUFF_TRIGGER_FAKE_DEATH, TriggerFakeDeath_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.SHOW_HIDDEN_OWN_WEAPON, HiddenOwnWeapon_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SHOW_NORMAL_OWN_WEAPON, ShowOwnWeapon_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_ROUND_START, FirstCombatStartRound_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_PLAY_BEAST_SKILL, PlayBeastSkill_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_SKILL_CAMERA_SHAKE, CameraShake_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_ADD_PLAYER_ENERGY, AddPlayerEnergy_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.ENABLE_GESTURE_AFTER_SHAKE, EnableGestureAfterShake_Handler);
        }

        /// <summary>
        /// Mirrors RegisterEvent entry for entry. It also cancels a pending SKILL_BEAST_ACTION_END
        /// timer, so a beast round scheduled before teardown cannot end the round afterwards.
        /// </summary>
        private void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_PREPARE_END, PrepareEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_ATTACK_END, AttackEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_BEATTACKED, BeAttacked_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_BEATTACKED_ACTIION, BeAttackedAction_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_BEATTACKED_END, BeAttackedEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_BEAST_ACTION, BeastAction_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_BEAST_ACTION_END, BeastActionEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, ShowEffect_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.BUFF_EVENT_SHOW_EFFECT, ShowEffect_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TIMER_EFFECT_CHANGE_CAMERA, ChangeCamera_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_DROP_HP_FLOAT_TEXT, ShowDamage_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_PLAY_SOUND, PlaySoundEffect_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_RECEIVE_SKILL, ReceiveSkill_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.BUFF_ADD_BUFF, AddBuff_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.BUFF_SEND_BUFF_EFFECT, SendBuffEffect_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.BUFF_LIMIT_SKILL, BuffLimitSkill_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.BUFF_SYNC_BUFF_EFFECT, SyncBuffEffect_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.BUFF_TRIGGER_FAKE_DEATH, TriggerFakeDeath_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.SHOW_HIDDEN_OWN_WEAPON, HiddenOwnWeapon_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SHOW_NORMAL_OWN_WEAPON, ShowOwnWeapon_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIRST_COMBAT_ROUND_START, FirstCombatStartRound_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_PLAY_BEAST_SKILL, PlayBeastSkill_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_SKILL_CAMERA_SHAKE, CameraShake_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_ADD_PLAYER_ENERGY, AddPlayerEnergy_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.ENABLE_GESTURE_AFTER_SHAKE, EnableGestureAfterShake_Handler);

            QEventCenter.Instance.RemoveTimerEvent(QEventType.SKILL_BEAST_ACTION_END);
        }
        #endregion
        #region Round Start

        /// <summary>
        /// Entry point for each round, called directly or through FirstCombatStartRound_Handler. It
        /// requires data.skillTargets to have at least one entry and data.buffTargets to be
        /// non-null, because both are read without checks. It only prepares state and schedules
        /// StartSkillDelay; nothing plays until that timer fires.
        /// </summary>
        public void StartRound(QStartRoundData data)
        {
            // Cleared each round, so RequestEndRound is told about a death-summon trigger only
            // when DoDead set it during this round.
            isTriggerDeathSummonBuff = false;

            SkillEmitter skillEmitter = data.skillEmitter;
            List<SkillTarget> skillTargets = data.skillTargets;
            List<BuffTarget> buffTargets = data.buffTargets;
            deathSummonCombaters = data.deathSummonCombaters;

            // The first listed target becomes the skill's main target: it sets posTarget,
            // actorTarget, the move-to destination and most camera focus. An empty target list
            // throws here.
            int targetId = skillTargets[0].position_id;

            // The anger shown is guest_anger when QFightData says the view is switched, and
            // host_anger otherwise. Several later steps send FIGHT_ACTOR_ANGER_UPDATE with this
            // value.
            this.skillEmitter = new QSkillEmitter()
            {
                posSrc = skillEmitter.position_id,
                skillId = skillEmitter.skill_id,
                isBeast = skillEmitter.is_beast,
                actorType = skillEmitter.combater_type,
                configId = skillEmitter.cfg_id,
                posTarget = targetId,
                playerAnger = QFightData.Instance.NeedSwitchView ? skillEmitter.guest_anger : skillEmitter.host_anger,
                skillType = skillEmitter.skill_type,
                energyCost = skillEmitter.energy_cost,
                bouncedDamage = skillEmitter.bounced_damage,
                suckedHp = skillEmitter.single_sucked_hp,
                controlEnemyBuffId = skillEmitter.control_enemy_buff_id,
                tolerance = skillEmitter.tolerance_value,
                toleranceBuffId = skillEmitter.tolerance_buff_id,
                triggerAddCritWhenMissBuffId = skillEmitter.trigger_add_crit_when_miss_buff_id,
                triggerIgnoreCdBuffId = skillEmitter.trigger_ignore_cd_buff_id,
                triggerTeammateBeKilledBuff = skillEmitter.trigger_teammate_be_killed_buff,
                addEnergyPositonIdList = skillEmitter.add_energy_position_id,
                triggerHitOtherAddEnergyValue = skillEmitter.trigger_hit_other_add_energy_value,
                addAttackCount = skillEmitter.add_attack_count,
                triggerAddDamageWhenKillBuffId = skillEmitter.trigger_add_damage_when_kill_buff_id,
                runAway = skillEmitter.run_away,
                addCritCount = skillEmitter.add_crit_count,
                doubleCD = skillEmitter.skill_cd_double
            };
            // Loaded before the branch below because the display id choice needs the config's
            // SkillType and ShowType.
            skillCfg = CfgManager.GetConfigById<SkillCfg>(this.skillEmitter.skillId);
            // A non-beast emitter is an actor on the board. Its actorType and configId are
            // overwritten from that actor's own data, so animation lookups follow the board actor
            // rather than the server's values. A beast has no board actor, so actorScr stays null
            // and only actorType is forced to BEAST.
            if (!this.skillEmitter.isBeast)
            {
                this.skillEmitter.actorScr = FightController.GetActorControllerByPosition(this.skillEmitter.posSrc);
                this.skillEmitter.actorType = (int)this.skillEmitter.actorScr.actorBase.ActorType;
                this.skillEmitter.configId = this.skillEmitter.actorScr.actorBase.Config.Id;

                this.skillEmitter.actorScr.UpdateMulitiStageHp(skillEmitter.multi_stage_boss_index);
            }
            else
            {
                this.skillEmitter.actorType = (int)QActorType.BEAST;
            }
            // Looked up by position, so this is whatever controller sits at the main target's slot
            // when the round starts.
            this.skillEmitter.actorTarget = FightController.GetActorControllerByPosition(this.skillEmitter.posTarget);
            bool hasDeadFlyTarget = false;
            // Rebuilt every round with the server's target order. Call_ChangeCamera,
            // TARGET_MOVE_CHAIN effects and EnemiesAllDieAfterSkill all depend on this order.
            this.skillTargets = new List<QSkillTarget>(skillTargets.Count);
            for (int i = 0; i < skillTargets.Count; i++)
            {
                SkillTarget s = skillTargets[i];

                // The first true flag in this chain wins. The order is crit, pierce, dodge, parry,
                // iron body, immune buff, add-hp-by-damage buff, trigger_juesha, then normal hit.
                // For example, a target with both crit_ok and dodge_ok is shown as CRIT and gets
                // the crit hit display.
                QSkillTarget st = new QSkillTarget()
                {
                    position = skillTargets[i].position_id,
                    attackedType = s.crit_ok ? QAttackedType.CRIT :
                            s.pierce_ok ? QAttackedType.PIERCE :
                            s.dodge_ok ? QAttackedType.DODGE :
                            s.parry_ok ? QAttackedType.PARRY :
                            s.iron_body_ok ? QAttackedType.IRON_BODY :
                            s.trigger_immune_buff_id > 0 ? QAttackedType.IMMUNE :
                            s.trigger_add_hp_by_damage_buff_id > 0 ? QAttackedType.ADD_HP_BY_DAMAGE :
                            s.trigger_juesha ? QAttackedType.JUESHA : QAttackedType.NORMAL_HIT,
                    damage = s.damage,
                    tolerance = s.tolerance_value,
                    shieldDamage = s.shielded_damage,
                    resistDeadlyHitBuffId = s.resist_deadly_hit_buff_id,
                    resistedDeadlyHitBuffId = s.resisted_deadly_hit_buff_id,
                    triggerAddDamageAdjustBuffId = s.trigger_add_damage_adjust_buff_id,
                    triggerAddDamageAdjustCount = s.trigger_add_damage_adjust_count,
                    triggerReduceDeadlyDamageBuffId = s.trigger_reduce_deadly_damage_buff_id,
                    triggerAddHpByDamageBuffId = s.trigger_add_hp_by_damage_buff_id,
                    triggerAddHpByDamageValue = s.trigger_add_hp_by_damage_value,
                    triggerHitByOtherAddEnergyBuffId = s.trigger_hit_by_other_add_energy_buff_id,
                    triggerHitByOtherAddEnergyValue = s.trigger_hit_by_other_add_energy_value,
                    protectBackBuffId = s.protect_back_buff_id,
                    triggerEnergyToHpWhenDieBuffId = s.trigger_energy_to_hp_when_die_buff_id,
                    triggerDeadFly = s.trigger_dead_fly,
                    coupleSaveBuffId = s.couple_save_buff_id,
                };
                // The controller is stored once here. If ControllEnemy later swaps array slots,
                // the target still refers to the actor it was built with.
                st.actorController = FightController.GetActorControllerByPosition(st.position);
                this.skillTargets.Add(st);

                if (st.triggerDeadFly)
                {
                    hasDeadFlyTarget = true;
                }
            }
            // The list object is kept across rounds and only cleared. When a round has no buff
            // targets and the list was never created, it stays null, which is why every reader
            // checks buffTargets for null.
            if (this.buffTargets != null)
            {
                this.buffTargets.Clear();
            }
            if (buffTargets.Count > 0)
            {
                if (this.buffTargets == null)
                {
                    this.buffTargets = new List<QBuffTarget>();
                }
                for (int index = 0; index < buffTargets.Count; ++index)
                {
                    QBuffTarget buffTarget = new QBuffTarget(buffTargets[index], FightController.GetActorControllerByPosition(buffTargets[index].position_id));
                    this.buffTargets.Add(buffTarget);
                }
            }

            // Active skills choose the display variant from the emitter's current Tolerance. Every
            // other skill type uses ShowType together with the emitter's animation id.
            int displayId;
            if (skillCfg.SkillType == (int)QSkillType.ACTIVE)//主动技
            {
                displayId = CfgManager.GetSkillDisplayIdByTolerance(skillCfg, this.skillEmitter.actorScr.Tolerance);
            }
            else
            {
                int type = skillCfg.ShowType;
                // When any target has triggerDeadFly and the emitter holds a buff with the
                // CHANGE_SKILL_DISPLAY_ID_BECAUSE_DEFENDER_HAS_DEADFLY special effect, that
                // entry's value, parsed as an int, replaces ShowType. The first such buff in
                // AllBuffList wins.
                if (!this.skillEmitter.isBeast && hasDeadFlyTarget)
                {
                    //寒冰幻身符文
                    for (int i = 0; i < this.skillEmitter.actorScr.AllBuffList.Count; ++i)
                    {
                        QBuffInfo buff = this.skillEmitter.actorScr.AllBuffList[i];
                        if (buff != null && buff.buffCfg.DicSpecialEffect != null && buff.buffCfg.DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.CHANGE_SKILL_DISPLAY_ID_BECAUSE_DEFENDER_HAS_DEADFLY))
                        {
                            type = int.Parse(buff.buffCfg.DicSpecialEffect[(int)QSpecialBuffDisType.CHANGE_SKILL_DISPLAY_ID_BECAUSE_DEFENDER_HAS_DEADFLY]);
                            break;
                        }
                    }
                }

                // Monsters use their actor's AnimConfig id instead of the id QCommon derives from
                // type and config, so monster skins pick their own display.
                int animationid = QCommon.GetAnimationId(this.skillEmitter.actorType, this.skillEmitter.configId);
                if (this.skillEmitter.actorType == (int)QActorType.MONSTER)
                {
                    animationid = this.skillEmitter.actorScr.actorBase.AnimConfig.Id;
                }
                displayId = CfgManager.GetSkillDisplayId(type, animationid);
            }
            // A missing display mapping (zero or less) falls back to display 102, so
            // skillDisplayCfg is always looked up with a real id.
            displayId = displayId > 0 ? displayId : 102;
            skillDisplayCfg = CfgManager.GetConfigById<SkillDisplayCfg>(displayId);

            buffDelayTime = 0;
            // buffDelayTime is the first hurt notification's delay. Call_AddBuff adds it to
            // non-negative buff start times so those buffs land with the first hit. For example, a
            // buff with StartTime 0.2 and a first hurt at 0.5 s is added 0.7 s after Call_Attack.
            if (skillDisplayCfg != null && skillDisplayCfg._HurtNotification != null)
            {
                buffDelayTime = skillDisplayCfg._HurtNotification[0].DelayTime;
            }

            // The name lead time comes from config based on the number of real players. Follow-up
            // kinds of emission (attack again, double attack, fight back, event attack) always
            // wait a fixed 1 s instead.
            float skillTime = QFightConfig.GetSkillNameAheadTime(QFightData.Instance.RealPlayerCount);//技能名显示提前的时间
            if (skillEmitter.skill_type == SkillEmitPriorityType.ATTACK_AGAIN || skillEmitter.skill_type == SkillEmitPriorityType.DOUBLE_ATTACK || skillEmitter.skill_type == SkillEmitPriorityType.FIGHT_BACK || skillEmitter.skill_type == SkillEmitPriorityType.EVENT_ATTACK)
            {
                skillTime = 1f;
            }

            // During the beast guide, tempAnger follows the emitter's anger only while it is below
            // 1000, while a beast emitter overwrites it unconditionally. The emitter's anger is
            // then replaced by tempAnger for as long as the guide lasts. A beast round also closes
            // the related guide and adds 5 s to the start delay.
            if (QFightData.Instance.HasGuide(QFightGuideType.BEAST) && tempAnger < 1000)
            {
                tempAnger = this.skillEmitter.playerAnger;
            }

            float beastTimeForGuide = 0;

            if (this.skillEmitter.isBeast && QFightData.Instance.HasGuide(QFightGuideType.BEAST))
            {
                tempAnger = this.skillEmitter.playerAnger;
                QFightGuideParam param = new QFightGuideParam();
                param.type = QFightGuideType.BEAST;
                QEventCenter.Instance.SendEvent(QEventType.CLOSE_RELATED_GUIDE, param);

                beastTimeForGuide = 5;
            }
            if (QFightData.Instance.HasGuide(QFightGuideType.BEAST))
            {
                this.skillEmitter.playerAnger = tempAnger;
            }

            // Reset each round. PlayBeastSkill then runs at most once even if both the start timer
            // and EVENT_FIGHT_PLAY_BEAST_SKILL reach it.
            hasPlayBeastSkill = false;

            // Only a leading actor's skill raises FIGHT_EVENT_EMIT_SKILL, carrying the skill id
            // and the doubled-cooldown flag.
            if (!this.skillEmitter.isBeast && this.skillEmitter.actorScr.IsLeadingActor)
            {
                Dictionary<string, object> paramCd = new Dictionary<string, object>();
                paramCd.Add("skill_id", this.skillEmitter.skillId);
                paramCd.Add("double_cd", this.skillEmitter.doubleCD);
                QEventCenter.Instance.SendEvent(QEventType.FIGHT_EVENT_EMIT_SKILL, paramCd);
            }

            // StartSkillDelay is scheduled once, after the name lead time plus the beast-guide
            // time. Every later step of the round starts from it.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, StartSkillDelay, null, skillTime + beastTimeForGuide, 1);

            //显示技能名称
            Dictionary<string, object> param1 = new Dictionary<string, object>();
            // Beasts have no head info, so the name is given a null parent. Both skill_emit_type
            // (the emission kind) and skill_type (the config's type) are sent.
            param1.Add("name", QLanguage.GetLang(LangConfig.SKILL_NAME, skillCfg.Id));
            param1.Add("position", this.skillEmitter.posSrc);
            param1.Add("isBeast", skillEmitter.is_beast);
            param1.Add("parent", skillEmitter.is_beast ? null : this.skillEmitter.actorScr.HeadInfo.FloatFx);
            param1.Add("skill_emit_type",skillEmitter.skill_type);
            param1.Add("skill_type", (int)skillCfg.SkillType);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SHOW_SKILL_NAME, param1);
            // The count is decremented only while it is zero or more. Call_RoundEnd_Api checks for
            // zero on a fake-death actor and then sets it to -1, which stops any further
            // decrement.
            if ((null != this.skillEmitter.actorScr) && (this.skillEmitter.actorScr.SummonAttackCount >= 0))
            {
                this.skillEmitter.actorScr.SummonAttackCount--;
            }

            // Collects the transforms of everyone involved (buff targets, skill targets, emitter
            // and main target) and hands them to FightController.PreAddSkillHLObject before any
            // camera item runs. The same transform can appear more than once, for example the main
            // target, which is also a skill target.
            List<Transform> skillHLObjectList = new List<Transform>();
            if (this.buffTargets != null)
            {
                for (int i = 0; i < this.buffTargets.Count; i++)
                {
                    skillHLObjectList.Add(this.buffTargets[i].actorController.transform);
                }
            }
            if (this.skillTargets != null)
            {
                for (int i = 0; i < this.skillTargets.Count; i++)
                {
                    skillHLObjectList.Add(this.skillTargets[i].actorController.transform);
                }
            }
            if (this.skillEmitter.actorScr != null)
            {
                skillHLObjectList.Add(this.skillEmitter.actorScr.transform);
            }
            if (this.skillEmitter.actorTarget != null)
            {
                skillHLObjectList.Add(this.skillEmitter.actorTarget.transform);
            }
            FightController.PreAddSkillHLObject(skillHLObjectList);
        }

        /// <summary>
        /// Runs once per round after the name delay. A non-beast round first plays the
        /// teammate-killed buff effects when the server sent that trigger, then starts the skill. A
        /// beast round goes to PlayBeastSkill.
        /// </summary>
        private void StartSkillDelay(object param)
        {
            if (!skillEmitter.isBeast)
            {
                if (skillEmitter.triggerTeammateBeKilledBuff != null)
                {
                    DoTeammateBeKilledBuff();
                }
                Call_StartSkill();
            }
            else
            {
                PlayBeastSkill();
            }
        }

        /// <summary>
        /// The flag makes the beast play once per round. Here configId is still the server's
        /// cfg_id, because StartRound only overwrites it for non-beast emitters, so it names a
        /// BeastCfg. When that config is missing, nothing is loaded and this path never ends the
        /// round.
        /// </summary>
        private void PlayBeastSkill()
        {
            if (hasPlayBeastSkill)
            {
                return;
            }
            hasPlayBeastSkill = true;
            
            if (QFightData.Instance.HasGuide(QFightGuideType.BEAST))
            {
                QEventCenter.Instance.SendEvent(QEventType.FIGHT_GUIDE_BEAST_SKILL,QFightGuideType.BEAST);
            }
            BeastCfg beastCfg = CfgManager.GetConfigById<BeastCfg>(this.skillEmitter.configId);
            if (beastCfg != null)
            {
                LoadBeast(beastCfg);
            }
        }

        /// <summary>
        /// Lets an outside event start the beast early. The hasPlayBeastSkill guard keeps the later
        /// StartSkillDelay call from playing it a second time.
        /// </summary>
        private void PlayBeastSkill_Handler(object param)
        {
            PlayBeastSkill();
        }

        /// <summary>
        /// Chooses the buff's effect set for the emitter's animation (or the default), sets every
        /// CONTINUE effect to last 3 s, and plays them from each listed teammate toward the
        /// emitter. The entries belong to the buff config, so the 3 s duration stays on them for
        /// any later display of the same buff.
        /// </summary>
        private void DoTeammateBeKilledBuff()
        {
            BuffCfg cfg = CfgManager.GetConfigById<BuffCfg>(skillEmitter.triggerTeammateBeKilledBuff.buff_id);
            if (cfg != null)
            {
                Dictionary<int, List<SkillEffectStruct>> allEffects = GetBuffEffectDic(cfg.DicAllEffects);
                List<SkillEffectStruct> continueEffect;
                if (allEffects != null && allEffects.TryGetValue((int)QBuffPlayType.CONTINUE, out continueEffect) && continueEffect != null)
                {
                    for (int i = 0; i < continueEffect.Count; ++i)
                    {
                        continueEffect[i].ContinuTime = 3.0f;
                    }
                    for (int i = 0; i < skillEmitter.triggerTeammateBeKilledBuff.teammate_position.Count; ++i)
                    {
                        QFightActorController targetCtrl = FightController.GetActorControllerByPosition(skillEmitter.triggerTeammateBeKilledBuff.teammate_position[i]);
                        Call_ShowEffect(targetCtrl, skillEmitter.actorScr, continueEffect.ToArray());
                    }
                }
            }
        }

        #endregion

        private void LoadBeast(BeastCfg beastCfg)
        {
            QActorController actorBeast = null;
            // If the beast has no model, or cannot be built or played (it is then destroyed), the
            // round is ended after 2 s so the fight does not stall; buffs and syncs in finally run
            // either way.
            try
            {
                // The beast's model comes from the AnimationCfg named by beastCfg.Model. The actor
                // is created under the same position id as the emitter.
                AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>((int)beastCfg.Model);
                ActorBase actorBase = QActorManager.Instance.CreateBeast(beastCfg, animationCfg, false);

                if (actorBase.Instance != null)
                {
                    actorBeast = QActorController.Create(skillEmitter.posSrc, QActorType.BEAST, beastCfg, animationCfg, "Beast", actorBase);
                    actorBeast.transform.parent = FightController.transform;
                    actorBeast.actorBase.Instance.transform.LocalNormalize();
                    actorBeast.actorBase.Instance.transform.localPosition = new Vector3(0, -100f, 0f);
                    // AlwaysAnimate keeps Unity playing the beast's animation even when its
                    // renderers are off screen, so the action timings stay in step.
                    actorBase.Instance.animation.cullingType = AnimationCullingType.AlwaysAnimate;

                    // The beast path reuses the normal hit playback: camera, attack effects from
                    // the beast to the main target, shakes, hit displays and hurt numbers. All of
                    // them are timed from this moment, not from an attack animation.
                    Call_BeastAttack(actorBeast, skillDisplayCfg._BeastAction, 0, skillEmitter.configId);
                    Call_ChangeCamera();
                    Call_ShowEffect(actorBeast, skillEmitter.actorTarget, skillDisplayCfg._AttackEffect);
                    Call_CameraShake(skillDisplayCfg._CameraShake);
                    Call_AttackedAction();
                    Call_AttackedHurt();
                }
                else
                {
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.SKILL_NAME_DELAY, (o) => { QFightData.Instance.RequestEndRound(this.isTriggerDeathSummonBuff); }, null, 2f);
                }
            }
            catch (System.Exception)
            {
                if (actorBeast != null)
                {
                    GameObject.Destroy(actorBeast.gameObject);
                }
                QEventCenter.Instance.SendTimerActionEvent(QEventType.SKILL_NAME_DELAY, (o) => { QFightData.Instance.RequestEndRound(this.isTriggerDeathSummonBuff); }, null, 2f);
            }
            finally
            {
                // Runs whether or not the beast was shown, so buff state and hp numbers stay in
                // step with the server. Negative-start buffs are scheduled along with the rest
                // here, since the beast path has no Call_StartSkill.
                Call_AddBuff(false);
                Call_AddBuff(true);
                SyncBuff((int)QSyncBuffType.ADD_HP | (int)QSyncBuffType.SPEED_UP, 0);
            }
        }

        /// <summary>
        /// Schedules only the action at index current: an anger change, the action itself and a
        /// replacement check, all at that action's DelayTime. BeastAction_Handler then chains the
        /// later indices. The anger update is sent even when there are no actions.
        /// </summary>
        private void Call_BeastAttack(QActorController actorBeast, BeastActionStruct[] beastActions, int current, int configId)
        {
            if (beastActions != null && beastActions.Length > 0)
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("actorBeast", actorBeast);
                param.Add("actions", skillDisplayCfg._BeastAction);
                param.Add("current", current);
                param.Add("configId", configId);

                QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_TIMER_CHANGE_ANGER, null, beastActions[current].DelayTime, false, 1);
                QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_BEAST_ACTION, param, beastActions[current].DelayTime);
                QEventCenter.Instance.SendTimerEvent(QEventType.CHECK_BEAST_REPLACED, param, beastActions[current].DelayTime);
            }
            QEventCenter.Instance.SendEvent(QEventType.FIGHT_ACTOR_ANGER_UPDATE, skillEmitter.playerAnger);//还原怒气
        }

        #region Round End

        /// <summary>
        /// Post Skill Event 调用调用
        /// </summary>
        private bool EnemiesAllDieAfterSkill(int attackerPos)
        {
            // Positions 0–5 are one side and 6–11 the other; an attacker below 6 checks 6–11,
            // otherwise 0–5. The result is true only if every living enemy can die, is among this
            // round's targets, and has DisHp no greater than its damage. For example, an enemy at
            // 9 that is alive but not targeted makes it false, and a side with no living enemies
            // gives true.
            int beginPos = attackerPos < 6 ? 6 : 0;
            int endPos = attackerPos < 6 ? 12 : 6;
            for (int i = beginPos; i < endPos; ++i)
            {
                QFightActorController controller = FightController.GetActorControllerByPosition(i);
                if (controller != null && !controller.IsDead)
                {
                    if (!controller.CanDead())
                    {
                        return false;
                    }
                    bool find = false;
                    for (int j = 0; j < skillTargets.Count; ++j)
                    {
                        if (controller == skillTargets[j].actorController)
                        {
                            if (controller.DisHp > skillTargets[j].damage)
                            {
                                return false;
                            }
                            find = true;
                        }
                    }
                    if (!find)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The backup is taken before checking whether a camera list exists, so even a skill with
        /// no camera list overwrites backupParent and the saved pose.
        /// </summary>
        private void Call_ChangeCamera()
        {
            Camera camera = Camera.main;
            Transform cameraTran = camera.transform;

            backupParent = cameraTran.parent;
            backupLocalPos = cameraTran.localPosition;
            backupLocalRot = cameraTran.localEulerAngles;
            backupFov = camera.fieldOfView;

            bool isAttacker = QFightData.Instance.IsInHostTeam(skillEmitter.posSrc);
            ChangeCameraStruct[] listCamera = isAttacker ? skillDisplayCfg._AttackerCamera : skillDisplayCfg._BeAttackerCamera;

            if (listCamera == null)
            {
                return;
            }

            // Whether all enemies die, and whether the main target crits or dies, are worked out
            // from the first target and the predicted damage before any hit is shown. They let the
            // camera list choose special sequences.
            bool allDieAfterSkill = EnemiesAllDieAfterSkill(skillEmitter.posSrc);
            bool isCritSkill = skillTargets[0].attackedType == QAttackedType.CRIT;
            bool isDamageDie = skillTargets[0].actorController.DisHp <= skillTargets[0].damage;

            ChangeCameraItem[] seq = null;

            float randomProb = UnityEngine.Random.Range(0.0f, 1.0f);
            float summationProb = 0.0f;
            // Entries with Percent exactly 4, 3 or 2 are chosen when all enemies die, the main
            // target dies, or the main target crits. Other entries up to 1 are weighted odds
            // checked against one random draw, and the last match in list order wins. For example,
            // with Percents 0.3 and 0.7 and a draw of 0.5, the first pushes the sum to 0.3 without
            // matching, and the second reaches 1.0 and is chosen.
            for (int i = 0; i < listCamera.Length; ++i)
            {
                if (allDieAfterSkill && Mathf.Abs(listCamera[i].Percent - 4) < float.Epsilon)
                {
                    seq = listCamera[i].Sequence;
                }
                else if (isDamageDie && Mathf.Abs(listCamera[i].Percent - 3) < float.Epsilon)
                {
                    seq = listCamera[i].Sequence;
                }
                else if (isCritSkill && Mathf.Abs(listCamera[i].Percent - 2) < float.Epsilon)
                {
                    seq = listCamera[i].Sequence;
                }
                else if (randomProb > summationProb && listCamera[i].Percent <= 1.0f)
                {
                    summationProb += listCamera[i].Percent;
                    if (randomProb <= summationProb)
                    {
                        seq = listCamera[i].Sequence;
                    }
                }
            }

            // Cancels a finish timer left by an earlier sequence, schedules each item at its own
            // DelayTime, and ends the sequence when the longest item (delay plus duration) is
            // done. For example, items (0, 1.2) and (0.5, 0.4) finish at 1.2 s.
            if (seq != null)
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_TIMER_EFFECT_CHANGE_CAMERA_FINISH);
                float longestTime = 0.0f;
                for (int i = 0; i < seq.Length; ++i)
                {
                    if (seq[i].CameraId - 1 == SKILL_HL_EFFECT_CAMERA)
                    {
                        ChangeCamera_DealWithHL(seq[i]);
                    }
                    else
                    {
                        Dictionary<string, object> param = new Dictionary<string, object>();
                        param.Add("changeCamera", seq[i]);
                        param.Add("skillSrc", skillEmitter);
                        QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_TIMER_EFFECT_CHANGE_CAMERA, param, seq[i].DelayTime, false, 1);
                    }
                    float totalTime = seq[i].DelayTime + seq[i].ContinueTime;
                    longestTime = longestTime > totalTime ? longestTime : totalTime;
                }
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_TIMER_EFFECT_CHANGE_CAMERA_FINISH, ChangeCameraFinished, null, longestTime);
            }
        }

        /// <summary>
        /// Undoes what ChangeCamera_Handler changes: the camera flag, the gesture lock and
        /// Time.timeScale, which it resets through QFightData.
        /// </summary>
        private void ChangeCameraFinished(object param)
        {
            isChangingCamera = false;
            FightController.EnableGesture();
            QFightData.Instance.ResetCombatTimeScale();
        }

        /// <summary>
        /// Pending speed-type removals are applied before the skill starts. The display config then
        /// decides the route: a ready action goes through Call_Prepare, which leads on to
        /// PrepareEnd_Handler; otherwise a move-to, otherwise a direct attack. Buffs with negative
        /// start times are scheduled last, at -StartTime seconds from now.
        /// </summary>
        private void Call_StartSkill()
        {
            RemoveBuffWhenRoundStart();

            attackAndHurtNotifyOffTime = 0f;

            Call_ChangeCamera();

            if (skillDisplayCfg.ReadyAction.Length > 0)
            {
                Call_Prepare();
            }
            else if (skillDisplayCfg._MoveTo != null)
            {
                Call_MoveTo(skillEmitter.posTarget);
            }
            else
            {
                Call_Attack();
            }

            Call_AddBuff(true);
        }

        /// <summary>
        /// stateAnimTime is read after EnterState, so SKILL_PREPARE_END fires just as the ready
        /// animation ends. The ready effects are timed from the same moment.
        /// </summary>
        private void Call_Prepare()
        {
            skillEmitter.actorScr.EnterState(FSMState.Fight_Skill, true, skillDisplayCfg.ReadyAction);
            QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_PREPARE_END, null, skillEmitter.actorScr.stateAnimTime);
            Call_ShowEffect(skillEmitter.actorScr, skillEmitter.actorTarget, skillDisplayCfg._ReadyEffect);
        }

        /// <summary>
        /// Also used as a timer callback, so it ignores its parameter. The null checks cover a call
        /// that arrives after Destroy has cleared skillEmitter.
        /// </summary>
        private void Call_Idle(object param)
        {
            if (skillEmitter != null && skillEmitter.actorScr != null)
            {
                skillEmitter.actorScr.EnterState(FSMState.Fight_Idle);
            }
        }

        /// <summary>
        /// 移动到目标位置
        /// </summary>
        private void Call_MoveTo(int moveToPos)
        {
            // The actor walks from its own respawn point toward the target slot. The slot can
            // first be remapped by _MoveToOffset; with no offset config the emitter goes straight
            // to the main target's respawn position.
            Transform transActor = skillEmitter.actorScr.transform;
            Transform transOriginal = FightController.GetRespawnTrans(skillEmitter.posSrc);

            SkillMoveOffsetStruct moveOffset = skillDisplayCfg._MoveToOffset;
            if (moveOffset != null)
            {
                // FIXED_POSITION maps 0 and 4 to 2, 1 and 5 to 3, 6 and 10 to 8, and 7 and 11 to
                // 9; the other slots are kept. FIXED_INTERVAL moves 0, 2 and 4 up by one and 7, 9
                // and 11 down by one, so 4 becomes 5 and 9 becomes 8.
                if (moveOffset.Type == (int)QSkillMoveOffsetType.FIXED_POSITION)
                {
                    // 固定位置
                    if (moveToPos == 0 || moveToPos == 4)
                    {
                        moveToPos = 2;
                    }
                    else if (moveToPos == 1 || moveToPos == 5)
                    {
                        moveToPos = 3;
                    }
                    else if (moveToPos == 6 || moveToPos == 10)
                    {
                        moveToPos = 8;
                    }
                    else if (moveToPos == 7 || moveToPos == 11)
                    {
                        moveToPos = 9;
                    }
                }
                else if (moveOffset.Type == (int)QSkillMoveOffsetType.FIXED_INTERVAL)
                {
                    // 固定间距
                    if (moveToPos == 0 || moveToPos == 2 || moveToPos == 4)
                    {
                        ++moveToPos;
                    }
                    else if (moveToPos == 7 || moveToPos == 9 || moveToPos == 11)
                    {
                        --moveToPos;
                    }
                }
            }

            Transform transTarget = FightController.GetRespawnTrans(moveToPos);
            Vector3 destPosition = transTarget.position;

            if (moveOffset != null)
            {
                // OffsetY is applied along the target slot's right axis and OffsetX along its
                // forward axis. FLEXIBLE also adds the vector from the slot to that slot's MIDDLE
                // effect camera.
                Vector3 offset = transTarget.right * moveOffset.OffsetY + transTarget.forward * moveOffset.OffsetX;
                if (moveOffset.Type == (int)QSkillMoveOffsetType.FLEXIBLE)
                {
                    Transform transEffectCamera = FightController.GetEffectCamera(moveToPos, (int)QCameraType.MIDDLE);
                    offset += transEffectCamera.position - transTarget.position;
                }
                destPosition += offset;
            }

            // With a positive time, iTween moves the actor linearly. On start it enters the run
            // action and faces from its respawn point toward the destination; on completion it
            // resets local rotation and calls Call_MoveEnd(true), which attacks. A time of zero or
            // less teleports the actor and attacks at once. The move effects are scheduled on both
            // paths.
            float time = skillDisplayCfg._MoveTo.Time;
            if (time > 0)
            {
                Quaternion rotBegin = Quaternion.LookRotation(destPosition - transOriginal.position);
                Hashtable t = iTween.Hash(
                        "position", destPosition,
                        "time", time,
                        "easetype", iTween.EaseType.linear,
                        "onstart", new System.Action<object>(delegate(object newValue)
                        {
                            skillEmitter.actorScr.EnterState(FSMState.Fight_Run, false, skillDisplayCfg._MoveTo.Action);
                            transActor.rotation = rotBegin;
                        }),
                        "oncomplete", new System.Action<object>(delegate(object newValue)
                        {
                            transActor.localRotation = Quaternion.identity;
                            Call_MoveEnd(true);
                        }));
                iTween.MoveTo(transActor.gameObject, t);
            }
            else
            {
                transActor.position = destPosition;
                Call_MoveEnd(true);
            }
            if (skillDisplayCfg._MoveToEffect != null)
            {
                Call_ShowEffect(skillEmitter.actorScr, skillEmitter.actorTarget, skillDisplayCfg._MoveToEffect);
            }
        }

        /// <summary>
        /// 移回原始位置
        /// </summary>
        private void Call_MoveBack(int moveBackPos)
        {
            // Always returns to the respawn transform of the given position. When the move
            // finishes, local position and rotation are set to zero relative to the actor's
            // parent, and Call_MoveEnd(false) leads to the round end.
            Transform transActor = skillEmitter.actorScr.transform;
            Transform transTarget = FightController.GetRespawnTrans(moveBackPos);
            Vector3 destPosition = transTarget.position;

            // Without a MoveBack entry, or with a time of zero or less, the actor snaps back at
            // once. This is also how skills that never moved out still reach the round end through
            // AttackEnd_Handler.
            if (skillDisplayCfg._MoveBack != null && skillDisplayCfg._MoveBack.Time > 0)
            {
                string actionName = skillDisplayCfg._MoveBack.Action;
                float time = skillDisplayCfg._MoveBack.Time;
                skillEmitter.actorScr.EnterState(FSMState.Fight_Run, false, actionName);
                Hashtable t = iTween.Hash(
                        "position", destPosition,
                        "time", time,
                        "easetype", iTween.EaseType.linear,
                        "oncomplete", new System.Action<object>(delegate(object newValue)
                        {
                            Transform trans = skillEmitter.actorScr.transform;
                            trans.localPosition = Vector3.zero;
                            trans.localRotation = Quaternion.identity;
                            Call_MoveEnd(false);
                        }));
                iTween.MoveTo(transActor.gameObject, t);
            }
            else
            {
                transActor.localPosition = Vector3.zero;
                transActor.localRotation = Quaternion.identity;
                Call_MoveEnd(false);
            }
            if (skillDisplayCfg._MoveBackEffect != null)
            {
                Call_ShowEffect(skillEmitter.actorScr, skillEmitter.actorScr, skillDisplayCfg._MoveBackEffect);
            }
        }

        /// <summary>
        /// true means the actor has arrived at the target, so it attacks. false means it is home:
        /// it dies or idles, then the round ends either right away or after
        /// attackAndHurtNotifyOffTime, so the last hurt numbers can finish first.
        /// </summary>
        private void Call_MoveEnd(bool direction)
        {
            if (direction)
            {
                Call_Attack();
            }
            else
            {
                if (skillEmitter.actorScr.IsDead)
                {
                    DoDead(skillEmitter.actorScr);
                }
                else
                {
                    Call_Idle(null);
                }
                if (attackAndHurtNotifyOffTime > 0f)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, Call_RoundEnd_Api, null, attackAndHurtNotifyOffTime);
                }
                else
                {
                    Call_RoundEnd_Api(null);
                }
            }
        }

        /// <summary>
        /// Works out how long the last hurt notification runs past the end of the attack plus the
        /// move-back. For example, with an attack of 1.0 s, a move-back of 0.3 s and a last hurt at
        /// 1.5 s, the result is 1.6 - 1.3 = 0.3 s. Zero or less means no wait.
        /// </summary>
        private void SetAttackAndHurtNotifyOffTime(float attack_time)
        {
            attack_time += (skillDisplayCfg._MoveBack != null ? skillDisplayCfg._MoveBack.Time : 0);

            float hurt_time = 0;
            if (skillDisplayCfg._HurtNotification != null)
            {
                hurt_time = (skillDisplayCfg._HurtNotification[skillDisplayCfg._HurtNotification.Length - 1].DelayTime + 0.1f);
            }
            attackAndHurtNotifyOffTime = (hurt_time - attack_time);
        }

        /// <summary>
        /// AttackDirection is a comma list whose first field is the mode. Mode 1 turns the emitter
        /// to face the main target before the attack; a string without a comma, or a beast, leaves
        /// the rotation alone.
        /// </summary>
        private void DoAttackRotate()
        {
            if (!this.skillEmitter.isBeast && this.skillDisplayCfg.AttackDirection.Contains(","))
            {
                string[] cfgs = this.skillDisplayCfg.AttackDirection.Split(',');
                int type = int.Parse(cfgs[0]);
                if (type == 1)
                {
                    Vector3 posTarget = this.skillEmitter.actorTarget.transform.position;
                    this.skillEmitter.actorScr.transform.rotation = Quaternion.LookRotation(posTarget - this.skillEmitter.actorScr.transform.position, Vector3.up);
                }
            }
        }

        private void Call_Attack()
        {
            DoAttackRotate();
            // Energy is spent here for normal skills, for actors other than the leading actor, and
            // in the first combat. For the leading actor's other skills this method does not
            // change energy.
            if (skillCfg.SkillType == (int)QSkillType.SKILL_NORMAL || !skillEmitter.actorScr.IsLeadingActor || QFirstCombat.CombatInstance != null)
            {
                skillEmitter.actorScr.Energy -= skillEmitter.energyCost;
            }

            skillEmitter.actorScr.EnterState(FSMState.Fight_Attack, true, skillDisplayCfg._AttackAction.ActionName);
            
            // The attack lasts the longer of the animation and the configured DelayTime. When the
            // config is more than 0.01 s longer, the actor goes idle at the end of the animation.
            // For example, a 0.8 s animation with DelayTime 1.2 idles at 0.8 and sends
            // SKILL_ATTACK_END at 1.2.
            float duration = skillEmitter.actorScr.stateAnimTime;
            float attackTime = duration > skillDisplayCfg._AttackAction.DelayTime ? duration : skillDisplayCfg._AttackAction.DelayTime;

            if (attackTime - duration > 0.01f)
            {
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, Call_Idle, null, duration);
            }

            QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_ATTACK_END, null, attackTime);
            SetAttackAndHurtNotifyOffTime(attackTime);

            //特效开始
            Call_ShowEffect(skillEmitter.actorScr, skillEmitter.actorTarget, skillDisplayCfg._AttackEffect);

            // Shakes, hit displays and hurt numbers are all scheduled at this moment, so their
            // configured delays are measured from the start of the attack.
            Call_CameraShake(skillDisplayCfg._CameraShake);
            Call_AttackedAction();
            Call_AttackedHurt();

            // Only buffs with non-negative start times are scheduled here; the negative ones were
            // queued in Call_StartSkill.
            Call_AddBuff(false);

            TriggerSkillEmitterBuffEffect();

            // Heals and speed changes from buffs are applied with no extra delay. Lifesteal and
            // revive are synced later, at the longest hurt time, in Call_AttackedHurt.
            SyncBuff((int)QSyncBuffType.ADD_HP | (int)QSyncBuffType.SPEED_UP | (int)QSyncBuffType.ADD_ENERGY, 0f);

            // Lifesteal is sent as negative damage, which ShowDamage_Handler subtracts and so adds
            // to the emitter's displayed hp, 0.1 s from now.
            if (skillEmitter.suckedHp > 0)
            {
                SendShowDamageEvent(skillEmitter.actorScr, -skillEmitter.suckedHp, 0.1f);
            }
            if (skillEmitter.triggerHitOtherAddEnergyValue > 0)
            {
                skillEmitter.actorScr.Energy += skillEmitter.triggerHitOtherAddEnergyValue;
            }
            // Assigned on every attack, so a value of 0 clears an earlier count.
            skillEmitter.actorScr.AddAttackCount = skillEmitter.addAttackCount;
            if (skillEmitter.addAttackCount > 0)
            {
                skillEmitter.actorScr.HeadInfo.UpdateBuffIcon(skillEmitter.actorScr.AllBuffList);

                QBuffInfo buff = skillEmitter.actorScr.FindBuffByType(QBufType.CREATE_SUB_WHEN_END);
                if (buff != null)
                {
                    Dictionary<int, string> DicSpecialEffect = buff.buffCfg.DicSpecialEffect;
                    if (DicSpecialEffect != null && DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.SCALE_BY_COUNT))
                    {
                        string effectParamstring = DicSpecialEffect[(int)QSpecialBuffDisType.SCALE_BY_COUNT];
                        // The SCALE_BY_COUNT value is groups separated by '@', each
                        // "count,scale,speed,delay"; groups without exactly four fields are
                        // skipped. The group whose count equals addAttackCount grows the buff's
                        // actor to that uniform scale, but only if it is currently smaller. For
                        // example, "2,1.3,0.5,0" with a count of 2 grows a 1.0 actor to 1.3 over
                        // 0.5 s.
                        string[] allEffectParam = effectParamstring.Split('@');
                        if (allEffectParam.Length > 0)
                        {
                            for (int i = 0; i < allEffectParam.Length; ++i)
                            {
                                string[] cfgs = allEffectParam[i].Split(',');
                                if (cfgs.Length == 4)
                                {
                                    int attackNum = int.Parse(cfgs[0]);
                                    float scale = float.Parse(cfgs[1]);
                                    float speed = float.Parse(cfgs[2]);
                                    float delay = float.Parse(cfgs[3]);

                                    if (attackNum == skillEmitter.addAttackCount)
                                    {
                                        if (buff.actorController.transform.localScale.x < scale)
                                        {
                                            Hashtable hashTable = iTween.Hash("x", scale, "y", scale, "z", scale, "time", speed, "delay", delay);
                                            iTween.ScaleTo(buff.actorController.gameObject, hashTable);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // The server's extra crit count is copied only when a crit-on-miss trigger is present,
            // and the head icons are refreshed so it shows.
            if (skillEmitter.triggerAddCritWhenMissBuffId > 0)
            {
                skillEmitter.actorScr.AddCritCount = skillEmitter.addCritCount;
                skillEmitter.actorScr.HeadInfo.UpdateBuffIcon(skillEmitter.actorScr.AllBuffList);
            }
            if (!skillEmitter.isBeast && skillEmitter.skillType == SkillEmitPriorityType.EVENT_ATTACK)
            {
                this.skillEmitter.actorScr.ShowBuffEffectByType(QBufType.ADD_ATK_ENERGY, false);
            }
            QEventCenter.Instance.SendEvent(QEventType.FIGHT_ACTOR_ANGER_UPDATE, skillEmitter.playerAnger); //还原怒气

            // Works through the queue that AddPassiveSkillBuff filled, one step per round in which
            // any buff target gets BUFF_CREATE_NEW_MONSTER. With [A, B, C], such a round removes
            // A, adds B with its effects and leaves [B, C]; the next leaves [C]; after that
            // nothing happens because fewer than two remain.
            if (skillEmitter.actorScr != null && buffTargets != null && skillEmitter.actorScr.Grardian9SpecialBuffList.Count > 1)
            {
                bool hasMonsterAdd = false;
                for (int i = 0; i < buffTargets.Count; ++i)
                {
                    QBuffTarget target = buffTargets[i];
                    for (int j = 0; j < target.buffInfos.Count; ++ j)
                    {
                        if (target.buffInfos[j].buffType == BuffType.BUFF_CREATE_NEW_MONSTER)
                        {
                            hasMonsterAdd = true;
                            break;
                        }
                    }
                    if (hasMonsterAdd)
                    {
                        break;
                    }
                }
                if (hasMonsterAdd)
                {
                    skillEmitter.actorScr.RemoveBuff(skillEmitter.actorScr.Grardian9SpecialBuffList[0].buffId, null);
                    QBuffInfo newBuff = skillEmitter.actorScr.Grardian9SpecialBuffList[1];
                    skillEmitter.actorScr.AddBuff(newBuff);
                    DoAddBuffEffect(newBuff);
                    skillEmitter.actorScr.Grardian9SpecialBuffList.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Dodge, crit and parry each have their own hit display list. Every other result,
        /// including pierce, immune and normal hits, uses _HurtID.
        /// </summary>
        private void Call_AttackedAction()
        {
            for (int i = 0; i < skillTargets.Count; ++i)
            {
                QSkillTarget skillTarget = skillTargets[i];
                AttackedDisplayStruct[] attackedDisplay = null;
                if (skillTarget.attackedType == QAttackedType.DODGE)
                {
                    attackedDisplay = skillDisplayCfg._DodgeID;
                }
                else if (skillTarget.attackedType == QAttackedType.CRIT)
                {
                    attackedDisplay = skillDisplayCfg._CritID;
                }
                else if (skillTarget.attackedType == QAttackedType.PARRY)
                {
                    attackedDisplay = skillDisplayCfg._ParryID;
                }
                else
                {
                    attackedDisplay = skillDisplayCfg._HurtID;
                }

                // A dodging or parrying target steps back at the first hurt time and returns at
                // the last one. With only one notification it returns 0.3 s after the step. For
                // example, a single hurt at 0.4 gives a step at 0.4 and a return at 0.7.
                if (skillTarget.attackedType == QAttackedType.DODGE || skillTarget.attackedType == QAttackedType.PARRY)
                {
                    HurtNotificationStruct[] hurtNotification = skillDisplayCfg._HurtNotification;

                    float time = hurtNotification != null && hurtNotification.Length >= 1 ? hurtNotification[0].DelayTime : 0.0f;
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, AttackedMoveTo, skillTarget, time);

                    time = hurtNotification != null && hurtNotification.Length >= 2 ? hurtNotification[hurtNotification.Length - 1].DelayTime : time + 0.3f;
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, AttackedMoveBack, skillTarget, time);
                }

                if (attackedDisplay != null)
                {
                    // A copy is sorted by each display's own delay plus its action delay, leaving
                    // the config array unchanged. This ordering lets BeAttackedAction_Handler
                    // treat the last index as the final blow. For example, entries totalling 0.7
                    // and 0.4 swap places.
                    if (attackedDisplay.Length > 1)
                    {
                        List<AttackedDisplayStruct> tempAttackedDisplay = new List<AttackedDisplayStruct>();
                        for (int j = 0; j < attackedDisplay.Length; ++j)
                        {
                            tempAttackedDisplay.Add(attackedDisplay[j]);
                        }
                        tempAttackedDisplay.Sort((AttackedDisplayStruct s1, AttackedDisplayStruct s2) =>
                        {
                            float sum1 = s1.DelayTime + (s1.AttackedDisplayCfg.listAction != null ? s1.AttackedDisplayCfg.listAction.DelayTime : 0.0f);
                            float sum2 = s2.DelayTime + (s2.AttackedDisplayCfg.listAction != null ? s2.AttackedDisplayCfg.listAction.DelayTime : 0.0f);
                            return sum1 > sum2 ? 1 : (sum1 < sum2 ? -1 : 0);
                        });
                        attackedDisplay = tempAttackedDisplay.ToArray();
                    }
                    // Every display entry gets its own SKILL_BEATTACKED timer at its own
                    // DelayTime. Each timer carries the sorted array and its index, so the handler
                    // can tell whether it is the last hit.
                    for (int j = 0; j < attackedDisplay.Length; ++j)
                    {
                        float time = attackedDisplay[j].DelayTime;

                        Dictionary<string, object> param = new Dictionary<string, object>();
                        param.Add("skill_target", skillTarget);
                        param.Add("attackedDisplay", attackedDisplay);
                        param.Add("index", j);
                        //当致死伤害时触发下一轮杀气buff时更新skill_target当前血量
                        param.Add("initHp", skillTarget.actorController.DisHp);
                        QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_BEATTACKED, param, time);
                    }
                }
            }
        }

        /// <summary>
        /// Nudges the target one unit along -z over 0.04 s and shows effect config 468 for a dodge,
        /// or 467 otherwise, for 1.5 s. Because it is sent as an event, the effect appears at once.
        /// </summary>
        private void AttackedMoveTo(object param)
        {
            QSkillTarget skillTarget = (QSkillTarget)param;
            iTween.MoveBy(skillTarget.actorController.gameObject, Vector3.forward * -1f, 0.04f);

            EffectDisplayCfg cfg = CfgManager.GetConfigById<EffectDisplayCfg>(skillTarget.attackedType == QAttackedType.DODGE ? 468 : 467);
            if (cfg != null)
            {
                SkillEffectStruct effect = new SkillEffectStruct() { EffectDisplayCfg = cfg, ContinuTime = 1.5f };
                QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
                paramNew.Reset(1, skillTarget.actorController, skillTarget.actorController, effect);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew);
            }
        }

        /// <summary>
        /// Sends the target back to the respawn point of its current PositionId over 0.04 s.
        /// </summary>
        private void AttackedMoveBack(object param)
        {
            QSkillTarget skillTarget = (QSkillTarget)param;
            Vector3 destPosition = FightController.GetRespawnTrans(skillTarget.actorController.PositionId).position;
            iTween.MoveTo(skillTarget.actorController.gameObject, destPosition, 0.04f);
        }

        /// <summary>
        /// 受击者扣血
        /// </summary>
        private void Call_AttackedHurt()
        {
            // Each target's damage is split across the hurt notifications by Percent, with integer
            // truncation. The last part takes whatever is left, so the parts always add up to the
            // server's damage. For example, 101 damage with percents 0.3, 0.3 and 0.4 gives 30, 30
            // and 41.
            HurtNotificationStruct[] hurtNotifications = skillDisplayCfg._HurtNotification;
            if (hurtNotifications == null)
            {
                return;
            }

            float longestDelayTime = 0;
            for (int i = 0; i < skillTargets.Count; i++)
            {
                QSkillTarget skillTarget = skillTargets[i];
                int shieldDamage = skillTarget.shieldDamage;
                int damage = skillTarget.damage;
                int allHarm = 0;
                for (int j = 0; j < hurtNotifications.Length; ++j)
                {
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param.Add("actor", skillTarget.actorController);
                    param.Add("hurt_index", hurtNotifications.Length * 100 + j);//hurt_index ： 总段数*100+当前段数

                    int dropHp = (int)(damage * hurtNotifications[j].Percent);

                    // 最后一次飘字磨掉剩余的护盾和血量
                    if (j == hurtNotifications.Length - 1)
                    {
                        dropHp = damage - allHarm;
                        // Any shield damage rides only on the last part, so the absorption number
                        // appears once, alongside the final hp drop.
                        if (shieldDamage != 0)
                        {
                            param.Add("shield_damage", shieldDamage);
                        }
                    }

                    param.Add("damage", dropHp);

                    QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_DROP_HP_FLOAT_TEXT, param, hurtNotifications[j].DelayTime);

                    // The injure-state label (crit, dodge and so on) appears with the first part,
                    // not with every part.
                    if (j == 0)
                    {
                        QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, AttackedHurt_Delay, skillTarget, hurtNotifications[j].DelayTime);
                    }

                    allHarm += dropHp;

                    if (hurtNotifications[j].DelayTime > longestDelayTime)
                    {
                        longestDelayTime = hurtNotifications[j].DelayTime;
                    }
                }

                //击破时回复
                if (skillTarget.triggerHitByOtherAddEnergyValue > 0)
                {
                    // Energy gained from being hit is applied at once, not at a hurt time.
                    skillTarget.actorController.Energy += skillTarget.triggerHitByOtherAddEnergyValue;

                }
                // Healing from damage taken is shown as negative damage once every part has
                // landed.
                if (skillTarget.triggerAddHpByDamageValue != 0)
                {
                    SendShowDamageEvent(skillTarget.actorController, -skillTarget.triggerAddHpByDamageValue, longestDelayTime);
                }

                TriggerSkillTargetBuffEffect(skillTarget, longestDelayTime);
            }
            // Lifesteal and revive buffs are synced at the latest hurt time across all targets, so
            // they appear after the final hit. With no targets the delay is 0.
            SyncBuff((int)(QSyncBuffType.SUCK_HP) | (int)(QSyncBuffType.REVIVE_HP), longestDelayTime);
        }

        private void AttackedHurt_Delay(object param)
        {
            QSkillTarget skillTarget = (QSkillTarget)param;
            if (skillTarget != null)
            {
                skillTarget.actorController.HeadInfo.ShowInjureState(skillTarget.attackedType);
            }
        }

        /// <summary>
        /// Goes through every buff on every buff target and handles each requested flag
        /// independently. Each buff's timing is delay_time plus its config StartTime. For example,
        /// with a delay of 0.9 and a StartTime of 0.2, the heal number shows at 1.1 s.
        /// </summary>
        private void SyncBuff(int sync_type, float delay_time = 1.0f)
        {
            if (buffTargets != null)
            {
                for (int i = 0; i < buffTargets.Count; ++i)
                {
                    QBuffTarget buffTarget = buffTargets[i];
                    for (int j = 0; j < buffTarget.buffInfos.Count; ++j)
                    {
                        QBuffInfo buffInfo = buffTarget.buffInfos[j];
                        float statTime = buffInfo.buffCfg.StartTime;
                        if ((sync_type & (int)QSyncBuffType.SUCK_HP) != 0)
                        {
                            int hpSuck = buffInfo.hpSuck;
                            if (hpSuck != 0)
                            {
                                SendShowDamageEvent(buffTarget.actorController, -hpSuck, delay_time + statTime);
                                AddBuffEffect(buffTarget.actorController, buffInfo.buffId, QBuffPlayType.BY_TRIGGER, delay_time + statTime);
                            }
                        }
                        if ((sync_type & (int)QSyncBuffType.ADD_HP) != 0)
                        {
                            int hpAdd = buffInfo.hpAdd;
                            if (hpAdd != 0)
                            {
                                SendShowDamageEvent(buffTarget.actorController, -hpAdd, delay_time + statTime);
                                AddBuffEffect(buffTarget.actorController, buffInfo.buffId, QBuffPlayType.BY_TRIGGER, delay_time + statTime);
                            }
                        }
                        if ((sync_type & (int)QSyncBuffType.REVIVE_HP) != 0)
                        {
                            int revive_hp = buffInfo.hpRevive;
                            if (revive_hp != 0)
                            {
                                // After the delay, the actor is revived: displayed hp set to the
                                // revive value, head shown, state ALIVE, idle. A rage boss's
                                // warning is hidden, and passive-skill buffs for that position are
                                // applied again. The revive effect itself is sent with no delay.
                                QEventCenter.Instance.SendTimerActionEvent(QEventType.SKILL_NAME_DELAY, (o) =>
                                {
                                    QFightActorController actorController = (QFightActorController)o;
                                    if (actorController == null)
                                    {
                                        return;
                                    }
                                    actorController.DisHp = revive_hp;
                                    actorController.HeadInfo.SetActive(true);
                                    actorController.ActorState = (int)QActorCombatState.ALIVE;
                                    actorController.EnterState(FSMState.Fight_Idle);
                                    if (actorController.BossType == QBossType.RAGE_BOSS)
                                    {
                                        QFightData.ShowWarning(false, string.Empty);
                                    }
                                    if (QFightData.Instance.PassiveSkillBuffDic.ContainsKey(actorController.PositionId))
                                    {
                                        FightController.DoAddPassiveSkillBuffDtoList(QFightData.Instance.PassiveSkillBuffDic[actorController.PositionId]);
                                    }
                                }, buffTarget.actorController, delay_time + statTime);
                                AddBuffEffect(buffTarget.actorController, buffInfo.buffId, QBuffPlayType.BY_REVIVE, 0);
                            }
                        }
                        if ((sync_type & (int)QSyncBuffType.SPEED_UP) != 0)
                        {
                            // Only SPEED_OPERATION buffs change speed, and the new speed takes
                            // effect at once regardless of delay_time.
                            if (buffInfo.buffCfg.BuffType == (int)QBufType.SPEED_OPERATION)
                            {
                                int speed = buffInfo.newSpeed;
                                buffTarget.actorController.Speed = speed;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Positive damage lowers the displayed hp and negative damage raises it. With no
        /// hurt_index, ShowDamage_Handler runs the death check on every such event.
        /// </summary>
        private void SendShowDamageEvent(QFightActorController actor, int damage, float delay_time, bool is_bounced = false)
        {
            Dictionary<string, object> param = new Dictionary<string, object>()
            {
                {"actor", actor},
                {"damage", damage}
            };
            if (is_bounced)
            {
                param.Add("is_bounced", true);
            }
            QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_DROP_HP_FLOAT_TEXT, param, delay_time);
        }

        /// <summary>
        /// Buffs are split by the sign of StartTime, with 0.01 of slack. The negative pass
        /// schedules at -StartTime from now; the other pass at StartTime plus buffDelayTime. For
        /// example, StartTime -0.5 lands 0.5 s after the call, and StartTime 0.2 with a first hurt
        /// at 0.6 lands at 0.8 s.
        /// </summary>
        private void Call_AddBuff(bool isNegative)
        {
            if (buffTargets != null)
            {
                for (int i = 0; i < buffTargets.Count; ++i)
                {
                    QBuffTarget buffTarget = buffTargets[i];
                    for (int j = 0; j < buffTarget.buffInfos.Count; ++j)
                    {
                        QBuffInfo buffInfo = buffTarget.buffInfos[j];
                        BuffCfg buffCfg = CfgManager.GetConfigById<BuffCfg>(buffInfo.buffId);
                        if (buffCfg.StartTime < -0.01f && !isNegative)
                        {
                            continue;
                        }
                        if (buffCfg.StartTime > -0.01f && isNegative)
                        {
                            continue;
                        }
                        if (buffCfg.StartTime >= 0)
                        {
                            QEventCenter.Instance.SendTimerEvent(QEventType.BUFF_ADD_BUFF, buffInfo, buffCfg.StartTime + buffDelayTime);
                        }
                        else
                        {
                            QEventCenter.Instance.SendTimerEvent(QEventType.BUFF_ADD_BUFF, buffInfo, -buffCfg.StartTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies passive buffs at once through DoAddBuff, with no timers and outside the round
        /// chain. Null or empty input does nothing.
        /// </summary>
        public void AddPassiveSkillBuff(List<BuffTarget> buff_targets)
        {
            if (buff_targets == null || buff_targets.Count == 0)
            {
                return;
            }

            List<QBuffTarget> target_buff_list = new List<QBuffTarget>();
            for (int index = 0; index < buff_targets.Count; ++index)
            {
                QBuffTarget buffTarget = new QBuffTarget(buff_targets[index], FightController.GetActorControllerByPosition(buff_targets[index].position_id));
                target_buff_list.Add(buffTarget);
            }
            for (int i = 0; i < target_buff_list.Count; ++i)
            {
                QBuffTarget buffTarget = target_buff_list[i];
                for (int j = 0; j < buffTarget.buffInfos.Count; ++j)
                {
                    QBuffInfo buffInfo = buffTarget.buffInfos[j];
                    DoAddBuff(buffInfo);

                    // ADD_BUFF_LIST_BY_TURN holds comma-separated buff ids. Each is appended to
                    // the owner's Grardian9SpecialBuffList, and only the first is applied now;
                    // Call_Attack advances the rest. Calling this again appends the ids again, and
                    // with no actor nothing is queued.
                    if (buffInfo.buffCfg.DicSpecialEffect != null && buffInfo.buffCfg.DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.ADD_BUFF_LIST_BY_TURN))
                    {
                        string[] arrStr = buffInfo.buffCfg.DicSpecialEffect[(int)QSpecialBuffDisType.ADD_BUFF_LIST_BY_TURN].Split(',');
                        if (arrStr.Length > 0)
                        {
                            for (int k = 0; k < arrStr.Length; ++k)
                            {
                                QBuffInfo newBuffinfo = CreateBuffInfoByBuffId(int.Parse(arrStr[k]), buffInfo.actorController);
                                if (newBuffinfo != null)
                                {
                                    buffInfo.actorController.Grardian9SpecialBuffList.Add(newBuffinfo);

                                    if (k == 0)
                                    {
                                        buffInfo.actorController.AddBuff(newBuffinfo);
                                        DoAddBuffEffect(newBuffinfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a buff from its id alone. It returns null when there is no actor, and callers
        /// skip that case.
        /// </summary>
        private QBuffInfo CreateBuffInfoByBuffId(int buffId, QFightActorController actor)
        {
            QBuffInfo buff = null;
            if (actor != null)
            {
                buff = new QBuffInfo(new BuffInfo() { buff_id = buffId }, actor);
            }
            return buff;
        }

        /// <summary>
        /// Buff effects are keyed first by animation config id. The entry for the current round's
        /// emitter's animation wins, then key 0 as the default, otherwise null. The same buff can
        /// therefore show different effects depending on who emitted the current skill. Beast
        /// rounds always use the default.
        /// </summary>
        private Dictionary<int, List<SkillEffectStruct>> GetBuffEffectDic(Dictionary<int, Dictionary<int, List<SkillEffectStruct>>> dic)
        {
            if (dic != null)
            {
                if (skillEmitter != null && skillEmitter.actorScr != null && skillEmitter.actorScr.actorBase != null && skillEmitter.actorScr.actorBase.AnimConfig != null && dic.ContainsKey(skillEmitter.actorScr.actorBase.AnimConfig.Id))
                {
                    return dic[skillEmitter.actorScr.actorBase.AnimConfig.Id];
                }
                else if (dic.ContainsKey(0))
                {
                    return dic[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Shows only the LOOP, BY_INIT and BY_ADD_VIEW effects on the buff's own actor, using buff
        /// timers. It does not add the buff, so callers add it first.
        /// </summary>
        private void DoAddBuffEffect(QBuffInfo buff)
        {
            if (buff != null && buff.buffCfg != null)
            {
                Dictionary<int, List<SkillEffectStruct>> allEffects = GetBuffEffectDic(buff.buffCfg.DicAllEffects);
                if (allEffects != null)
                {
                    foreach (KeyValuePair<int, List<SkillEffectStruct>> pair in allEffects)
                    {
                        switch (pair.Key)
                        {
                            case (int)QBuffPlayType.LOOP://循环播放
                            case (int)QBuffPlayType.BY_INIT://添加
                            case (int)QBuffPlayType.BY_ADD_VIEW:
                                List<SkillEffectStruct> loopEffect = pair.Value;
                                if (loopEffect != null)
                                {
                                    for (int i = 0; i < loopEffect.Count; i++)
                                    {
                                        ShowBuffEffect(buff.actorController, buff, loopEffect[i], loopEffect[i].DelayTime, true);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The non-beast round end. In order, it shows bounced damage, retires a spent fake-death
        /// summon, removes buffs, handles control-enemy swapping, asks to end the round, then
        /// handles a run-away and clears the main target if the emitter died.
        /// </summary>
        private void Call_RoundEnd_Api(object param)
        {
            backupParent = null;
            // Bounced damage is shown on the emitter at once with the REBOUND label, and lowers
            // the emitter's displayed hp.
            if (skillEmitter.bouncedDamage != 0)
            {
                SendShowDamageEvent(skillEmitter.actorScr, skillEmitter.bouncedDamage, 0, true);
            }

            // A fake-death actor whose SummonAttackCount has fallen to 0 is set to -1 so this runs
            // once, and its position is reported through DEADLY_SUMMON_SUMMONED_DIE.
            if (skillEmitter.actorScr.ActorState == (int)QActorCombatState.FAKE_DEATH && 0 == skillEmitter.actorScr.SummonAttackCount)
            {
                skillEmitter.actorScr.SummonAttackCount = -1;
                //通知服务器召唤死亡，方便真正释放技能单位
                QEventCenter.Instance.SendEvent(QEventType.DEADLY_SUMMON_SUMMONED_DIE, skillEmitter.posSrc);
            }

            RemoveBuffWhenRoundEnd();

            // A control-enemy skill swaps the caster and its target now. When the server sends a
            // control-enemy buff id, ControllEnemyReset swaps them back, and RequestEndRound is
            // passed true.
            if (skillCfg.SkillType == (int)QSkillType.SKILL_CONTROL_ENEMY)
            {
                ControllEnemy();
            }

            bool needWaitControlReset = skillEmitter.controlEnemyBuffId > 0;
            if (needWaitControlReset)
            {
                ControllEnemyReset();
            }

            if (QFightConfig.IsInSkillEditor)
            {
                QEventCenter.Instance.SendEvent(QEventType.SKILL_END_IN_EDITOR);
            }
            else
            {
                QFightData.Instance.RequestEndRound(isTriggerDeathSummonBuff || needWaitControlReset);
            }

            // A fleeing emitter is hidden with its head info and marked REMOVED. If it was the
            // main target, the main target is cleared.
            if (skillEmitter.runAway)//逃跑则消失
            {
                skillEmitter.actorScr.HeadInfo.SetActive(false);
                skillEmitter.actorScr.gameObject.SetActive(false);
                skillEmitter.actorScr.ActorState = (int)QActorCombatState.REMOVED;
                if (QFightData.Instance.MainTargetId == skillEmitter.actorScr.PositionId)
                {
                    FightController.SetMainTargetId(-1);
                }
            }

            // Clears the main target when it is the emitter's own slot and the emitter died during
            // its own skill.
            if (!skillEmitter.isBeast && QFightData.Instance.MainTargetId == skillEmitter.posSrc && skillEmitter.actorScr.IsDead)
            {
                FightController.SetMainTargetId(-1);
            }
        }

        /// <summary>
        /// Hides the caster and moves the controlled enemy onto the caster's respawn point with the
        /// caster's PositionId, then swaps their slots in ActorControllerArray. For example, caster
        /// 3 controlling 8 leaves the enemy in slot 3 with PositionId 3 and the hidden caster in
        /// slot 8. beControlledActorId keeps 8 for the reset.
        /// </summary>
        private void ControllEnemy()
        {
            int casterPos = skillEmitter.posSrc;
            QFightActorController casterCtrl = skillEmitter.actorScr;

            int beControllPos = beControlledActorId = skillEmitter.posTarget;
            QFightActorController beControllCtrl = skillEmitter.actorTarget;

            casterCtrl.DisplayActor(false);

            Transform transformRespawn = FightController.GetRespawnTrans(casterPos);
            beControllCtrl.PositionId = casterPos;
            beControllCtrl.transform.parent = transformRespawn;
            beControllCtrl.transform.LocalNormalize();
            beControllCtrl.EnterState(FSMState.Fight_Idle);


            SwapActorController(casterPos, beControllPos);
        }

        /// <summary>
        /// Swaps the slots back first, so the lookups return each original occupant. The enemy goes
        /// back to its own respawn point and its control buff is removed. Both actors are shown
        /// again only inside the branch where the effect object exists; each gets a copy of that
        /// effect, removed after 2 s.
        /// </summary>
        private void ControllEnemyReset()
        {
            int casterPos = skillEmitter.posSrc;
            int beControllPos = beControlledActorId;

            SwapActorController(casterPos, beControllPos);

            QFightActorController casterCtrl = FightController.GetActorControllerByPosition(casterPos);
            QFightActorController beControllCtrl = FightController.GetActorControllerByPosition(beControllPos);

            Transform transformRespawn = FightController.GetRespawnTrans(beControllPos);
            beControllCtrl.PositionId = beControllPos;
            beControllCtrl.transform.parent = transformRespawn;
            beControllCtrl.transform.LocalNormalize();
            beControllCtrl.DisplayActor(false);
            beControllCtrl.RemoveBuff(skillEmitter.controlEnemyBuffId, null);

            QFxManager.FxInfo fxInfo1 = QFxManager.Instance.CreateFx("6_shuaxin_fx", 1, false, 0.0f);
            if (fxInfo1 != null)
            {
                if (fxInfo1.fxObject != null)
                {
                    Transform fx1 = fxInfo1.fxObject.transform;
                    Transform fx2 = ((GameObject)GameObject.Instantiate(fxInfo1.fxObject)).transform;

                    fx1.position = beControllCtrl.transform.position;
                    beControllCtrl.DisplayActor(true);
                    beControllCtrl.EnterState(FSMState.Fight_Idle);

                    fx2.position = casterCtrl.transform.position;
                    casterCtrl.DisplayActor(true);
                    casterCtrl.EnterState(FSMState.Fight_Idle);

                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, DestroyGameObject, fx1.gameObject, 2.0f);
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, DestroyGameObject, fx2.gameObject, 2.0f);
                }
            }
        }

        /// <summary>
        /// Timer callback. The Unity null check skips objects already destroyed.
        /// </summary>
        private void DestroyGameObject(object param)
        {
            GameObject fx = (GameObject)param;
            if (fx != null)
            {
                GameObject.Destroy(fx);
            }
        }

        /// <summary>
        /// Swaps only the array slots; PositionId, parent and transform stay as they are.
        /// </summary>
        private void SwapActorController(int pos1, int pos2)
        {
            QFightActorController actorCtrl = FightController.ActorControllerArray[pos1];
            FightController.ActorControllerArray[pos1] = FightController.ActorControllerArray[pos2];
            FightController.ActorControllerArray[pos2] = actorCtrl;
        }
        #endregion

        #region Play Sound
        /// <summary>
        /// 播放音效
        /// </summary>
        private void Call_PlaySound(AnimationSoundStruct[] animationSound)
        {
            // Sounds delayed by more than 0.05 s go through a timer; shorter delays play at once.
            if (animationSound != null)
            {
                for (int i = 0; i < animationSound.Length; ++i)
                {
                    if (animationSound[i].Delay > 0.05f)
                    {
                        QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_PLAY_SOUND, animationSound[i], animationSound[i].Delay);
                    }
                    else
                    {
                        QEventCenter.Instance.SendEvent(QEventType.SKILL_PLAY_SOUND, animationSound[i]);
                    }
                }
            }
        }
        #endregion

        #region Events Handler

        /// <summary>
        /// 技能准备结束
        /// </summary>
        private void PrepareEnd_Handler(object param)
        {
            // Continues after the ready animation exactly as Call_StartSkill would without one:
            // move to the target if configured, otherwise attack.
            if (skillDisplayCfg._MoveTo != null)
            {
                Call_MoveTo(skillEmitter.posTarget);
            }
            else
            {
                Call_Attack();
            }
        }

        /// <summary>
        /// 技能攻击结束
        /// </summary>
        private void AttackEnd_Handler(object param)
        {
            // Every non-beast attack ends here, and the actor is always sent back to its own slot,
            // even if it never left.
            Call_MoveBack(skillEmitter.posSrc);
        }

        /// <summary>
        /// 改变Mesh的Tint参数
        /// </summary>
        private void MeshTint(Transform trans)
        {
            // Only a child with a SkinnedMeshRenderer whose material has _ColorTint is tinted.
            // renderer.material gives that renderer its own material instance. The tint alpha is
            // held at 150/255 for 0.05 s, then at 0 for 0.1 s, making a short white flash; each
            // tween's from and to are equal, so the value stays constant during it.
            Renderer renderer = trans.GetComponent<SkinnedMeshRenderer>();
            if (renderer != null)
            {
                Material material = renderer.material;
                if (material && material.HasProperty("_ColorTint"))
                {
                    Hashtable t = iTween.Hash(
                            "from", 150,
                            "to", 150,
                            "time", 0.05f,
                            "easetype", iTween.EaseType.linear,
                            "onupdate", new System.Action<object>(delegate(object newValue)
                            {
                                Color cn = material.GetColor("_ColorTint");
                                cn.a = (float)newValue / 255f;
                                material.SetColor("_ColorTint", cn);
                            }),
                            "oncomplete", new System.Action<object>(delegate(object newValue)
                            {
                                Hashtable t2 = iTween.Hash(
                                        "from", 0,
                                        "to", 0,
                                        "time", 0.1f,
                                        "easetype", iTween.EaseType.linear,
                                        "onupdate", new System.Action<object>(delegate(object newValue1)
                                        {
                                            Color cn = material.GetColor("_ColorTint");
                                            cn.a = (float)newValue1 / 255f;
                                            material.SetColor("_ColorTint", cn);
                                        }),
                                        "oncomplete", "MeshTintComplete",
                                        "oncompleteparams", material);
                                iTween.ValueTo(trans.gameObject, t2);
                            }));
                    iTween.ValueTo(trans.gameObject, t);
                }
            }
        }

        /// <summary>
        /// Sets the tint alpha back to zero on the material it is given; a null material is
        /// ignored.
        /// </summary>
        private void MeshTintComplete(Material material)
        {
            if (material != null)
            {
                Color cn = material.GetColor("_ColorTint");
                cn.a = 0.0f;
                material.SetColor("_ColorTint", cn);
            }
        }

        /// <summary>
        /// 播放音效，特效
        /// </summary>
        private void PlaySoundEffect_Handler(object param)
        {
            // Plays the sound id at full volume, looping if the sound entry says so.
            AnimationSoundStruct soundParam = (AnimationSoundStruct)param;
            QSoundManager.Instance.PlaySfx(soundParam.SoundId, 1.0f, soundParam.IsLoop, true);
        }

        /// <summary>
        /// 掉血
        /// </summary>
        private void ShowDamage_Handler(object param)
        {
            // Ignores events with no actor. Shield damage is labelled and floated first; the hp
            // change is then floated and subtracted, so negative values heal. With a hurt_index,
            // the death check runs only on the last part. For example, 302 means three parts, part
            // 2, the last. Only positive damage flashes the actor.
            Dictionary<string, object> paramNew = (Dictionary<string, object>)param;
            QFightActorController actor = (QFightActorController)paramNew["actor"];
            int damage = (int)paramNew["damage"];
            if (actor == null)
            {
                return;
            }
            if (paramNew.ContainsKey("shield_damage"))
            {
                actor.HeadInfo.ShowInjureState(QAttackedType.ABSORPTION);
                int shieldDamage = (int)paramNew["shield_damage"];
                actor.AddFloatText(shieldDamage);
            }

            if (paramNew.ContainsKey("is_bounced"))
            {
                actor.HeadInfo.ShowInjureState(QAttackedType.REBOUND);
                actor.AddFloatText(damage);
            }
            else
            {
                actor.AddFloatText(damage);
            }
            actor.DisHp -= damage;
            if (paramNew.ContainsKey("hurt_index"))
            {
                int rotal_hurt_index = (int)paramNew["hurt_index"];
                int all_num = rotal_hurt_index / 100;
                int cur_num = rotal_hurt_index % 100;
                if (cur_num == (all_num - 1))
                {
                    //boss的血量低于0的时候执行的逻辑
                    DoDead(actor);
                }
            }
            else
            {
                DoDead(actor);
            }
            if (damage > 0)
            {
                DoWhiteningActor(actor);
            }
        }

        /// <summary>
        /// Tints only the actor's direct children. Actors with a player config also have the direct
        /// children of both weapon mounts tinted.
        /// </summary>
        private void DoWhiteningActor(QFightActorController actor)
        {
            for (int i = 0; i < actor.transform.childCount; ++i)
            {
                Transform child = actor.transform.GetChild(i);
                MeshTint(child);
            }

            // 英雄武器处理
            if (actor.IsPlayerConfig && actor.actorBase != null)
            {
                Transform weapon1 = actor.actorBase.Weapon1;
                Transform weapon2 = actor.actorBase.Weapon2;
                if (weapon1 != null)
                {
                    for (int i = 0; i < weapon1.childCount; ++i)
                    {
                        Transform child = weapon1.GetChild(i);
                        MeshTint(child);
                    }
                }
                if (weapon2 != null)
                {
                    for (int i = 0; i < weapon2.childCount; ++i)
                    {
                        Transform child = weapon2.GetChild(i);
                        MeshTint(child);
                    }
                }
            }
        }

        /// <summary>
        /// 受击特效
        /// </summary>
        private void BeAttacked_Handler(object param)
        {
            // Schedules the hit action after the display's action delay and shows the display's
            // effects at once, from the target toward the emitter. The same dictionary is passed
            // on to the action handler.
            Dictionary<string, object> paramNew = (Dictionary<string, object>)param;
            QSkillTarget skillTarget = (QSkillTarget)paramNew["skill_target"];
            int index = (int)paramNew["index"];
            AttackedDisplayStruct[] attackedDisplay = (AttackedDisplayStruct[])paramNew["attackedDisplay"];
            AttackedDisplayCfg cfg = attackedDisplay[index].AttackedDisplayCfg;
            float time = cfg.listAction != null ? cfg.listAction.DelayTime : 0.0f;
            QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_BEATTACKED_ACTIION, paramNew, time);

            Call_ShowEffect(skillTarget.actorController, skillEmitter.actorScr, cfg.listEffect);
        }

        /// <summary>
        /// 受击者动作
        /// </summary>
        private void BeAttackedAction_Handler(object param)
        {
            // With a single display entry, a living target plays the hurt action, and dead-fly
            // runs whenever it is flagged. With several entries, every entry but the last plays
            // hurt, and the last plays hurt only if the target is alive, otherwise death; dead-fly
            // runs only on the last. For example, three entries on a killed target give hurt,
            // hurt, dead.
            Dictionary<string, object> paramNew = (Dictionary<string, object>)param;
            QSkillTarget skillTarget = (QSkillTarget)paramNew["skill_target"];
            int index = (int)paramNew["index"];
            AttackedDisplayStruct[] attackedDisplay = (AttackedDisplayStruct[])paramNew["attackedDisplay"];
            AttackedDisplayCfg cfg = attackedDisplay[index].AttackedDisplayCfg;
            if (attackedDisplay.Length <= 1)
            {
                if (!skillTarget.actorController.IsDead && cfg.listAction != null)
                {
                    skillTarget.actorController.EnterState(FSMState.Fight_Hurt, true, cfg.listAction.ActionName);
                    float time = skillTarget.actorController.stateAnimTime;
                    QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_BEATTACKED_END, paramNew, time);
                }

                //检查是否需要触发飞行死亡
                if (skillTarget.triggerDeadFly)
                {
                    DeadFly(skillTarget.actorController);
                }
            }
            else
            {
                if (index < attackedDisplay.Length - 1 || !skillTarget.actorController.IsDead)
                {
                    if (cfg.listAction != null)
                    {
                        skillTarget.actorController.EnterState(FSMState.Fight_Hurt, true, cfg.listAction.ActionName);
                        float time = skillTarget.actorController.stateAnimTime;
                        QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_BEATTACKED_END, paramNew, time);
                    }
                }
                else
                {
                    skillTarget.actorController.EnterState(FSMState.Fight_Dead);
                }

                if (index == attackedDisplay.Length - 1 && skillTarget.triggerDeadFly)
                {
                    DeadFly(skillTarget.actorController);
                }
            }
        }

        /// <summary>
        /// For 1.5 s, spawns a fly effect under the actor's parent and shows effect config 10007 on
        /// the actor. The actor is tweened 12 units up and 12 units back from its facing; for
        /// example, an actor at the origin facing +z ends at (0, 12, -12). It is deactivated when
        /// the time is up.
        /// </summary>
        private void DeadFly(QFightActorController actor)
        {
            Transform actorTrans = actor.transform;
            //播放飞行死亡特效
            float time = 1.5f;
            QFxManager.Instance.CreateFx("6_jifei_1_fx", 1, actorTrans.parent, Vector3.zero, Quaternion.identity, true, time);
            SkillEffectStruct effectStruct = new SkillEffectStruct(10007, 0, time);
            QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
            paramNew.Reset(1, actor, actor, effectStruct);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew);
            //飞向天空
            Vector3 destPosition = new Vector3(actorTrans.position.x, actorTrans.position.y, actorTrans.position.z) + actorTrans.up * 12.0f - actorTrans.forward * 12.0f;
            Hashtable t = iTween.Hash(
                    "position", destPosition,
                    "time", time,
                    "easetype", iTween.EaseType.easeOutExpo);
            iTween.MoveTo(actorTrans.gameObject, t);
            //掉落死亡
            QEventCenter.Instance.SendTimerActionEvent(QEventType.SKILL_NAME_DELAY, (o) =>
            {
                QFightActorController skillTarget2 = (QFightActorController)o;
                skillTarget2.gameObject.SetActive(false);
            }, actor, time);
        }

        /// <summary>
        /// Applies the server's tolerance value once the hurt action ends. The actor returns to
        /// idle only if it is still in the hurt state, so a death or other state entered in the
        /// meantime is kept.
        /// </summary>
        private void BeAttackedEnd_Handler(object param)
        {
            Dictionary<string, object> paramNew = (Dictionary<string, object>)param;
            QSkillTarget skillTarget = (QSkillTarget)paramNew["skill_target"];
            skillTarget.actorController.Tolerance = skillTarget.tolerance;
            if (skillTarget.actorController.State == FSMState.Fight_Hurt)
            {
                skillTarget.actorController.EnterState(FSMState.Fight_Idle);
            }
        }

        /// <summary>
        /// 显示特效
        /// </summary>
        private void ShowEffect_Handler(object param)
        {
            // Shared spawner for skill and buff effects. A missing source shows nothing. An effect
            // runs only when the pooled effect object is created. When the method runs to its end,
            // the param is cleaned and returned to ObjectPool, so callers must not reuse it after
            // sending.
            QShowEffectParam paramNew = (QShowEffectParam)param;
            int type = paramNew.Type;
            QActorController src = paramNew.Src;
            QFightActorController target = paramNew.Target;
            SkillEffectStruct skillEffect = paramNew.Effect;
            if (src == null)//攻击者为空，则不显示
            {
                return;
            }

            EffectDisplayCfg effectDisplayConfig = skillEffect.EffectDisplayCfg;

            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool(effectDisplayConfig.EffectName, 1, false, 0.0f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Call_PlaySound(effectDisplayConfig._Sounds);

                Transform transFx = fxInfo.fxObject.transform;
                // While the skill dim effect is on, each new effect is registered with
                // FightController.AddSkillHLObject.
                if (FightController.IsInSkillDimEffect)
                {
                    FightController.AddSkillHLObject(transFx);
                }

                // The position used for effect cameras is the round emitter's, or 0 with no round.
                // When the source's exact type is QFightActorController (subclasses do not match),
                // its own PositionId is used instead. A beast's QActorController therefore uses
                // the emitter's position.
                int posAttacker = (skillEmitter == null ? 0 : skillEmitter.posSrc);
                if (typeof(QFightActorController) == src.GetType())
                {
                    posAttacker = (src as QFightActorController).PositionId;
                }

                Transform transHang = null;
                // With SELF_HANG_BONE, the anchor is the source bone named by _HangPoint.
                // Otherwise _HangPoint is parsed as an int camera type for that position's effect
                // camera.
                if ((effectDisplayConfig._Type & (int)QSkillFxType.SELF_HANG_BONE) != 0)
                {
                    transHang = src.GetBoneTransform(effectDisplayConfig._HangPoint);
                }
                else
                {
                    transHang = FightController.GetEffectCamera(posAttacker, int.Parse(effectDisplayConfig._HangPoint));
                }

                Vector3 posOffset = new Vector3(
                        effectDisplayConfig._Offset[0],
                        effectDisplayConfig._Offset[1],
                        effectDisplayConfig._Offset[2]);

                Quaternion rotOffset = Quaternion.Euler(
                        effectDisplayConfig._Rotation[0],
                        effectDisplayConfig._Rotation[1],
                        effectDisplayConfig._Rotation[2]);

                // SELF_PARENT_BONE attaches the effect to the anchor, so it follows the bone, with
                // the offset in local space. Otherwise it sits under TransFX and is placed once.
                // SELF_DIRECTION also turns it from the source's forward toward the target.
                if ((effectDisplayConfig._Type & (int)QSkillFxType.SELF_PARENT_BONE) != 0)
                {
                    transFx.parent = transHang;
                    transFx.localPosition = posOffset;
                    transFx.localRotation = rotOffset;
                }
                else
                {
                    transFx.parent = FightController.TransFX;
                    if ((effectDisplayConfig._Type & (int)QSkillFxType.SELF_DIRECTION) != 0)
                    {
                        Vector3 forwardFx = src.transform.TransformDirection(new Vector3(0, 0, 1));
                        Vector3 forwardNew = target.transform.position - src.transform.position;
                        transFx.rotation = rotOffset * Quaternion.FromToRotation(forwardFx, forwardNew);
                        transFx.position = transHang.TransformPoint(posOffset);
                    }
                    else
                    {
                        transFx.position = transHang.TransformPoint(posOffset);
                        transFx.rotation = rotOffset;
                    }
                }

                // ForwardCamera 1 moves the effect toward the main camera by the source's
                // AnimConfig.Width.
                if (effectDisplayConfig.ForwardCamera == 1)
                {
                    AnimationCfg animationCfg = src.AnimConfig;
                    if (animationCfg != null)
                    {
                        Vector3 newDir = Camera.main.transform.position - transFx.position;
                        newDir.Normalize();
                        Vector3 newPos = transFx.position + newDir * animationCfg.Width;
                        transFx.position = newPos;
                    }
                }

                // The target-end behaviour runs only when the effect has a target flag and a
                // target point can be found, either a target bone or an effect camera at the
                // attacker position. Without one, the effect stays where it was placed.
                if ((effectDisplayConfig._Type & (int)QSkillFxType.TARGET_ALL) != 0)//目标为空不设置
                {
                    Transform posTarget = null;
                    if ((effectDisplayConfig._Type & (int)QSkillFxType.TARGET_HANG_BONE) != 0)
                    {
                        posTarget = target.GetBoneTransform(effectDisplayConfig._TargetPoint);
                    }
                    else if ((effectDisplayConfig._Type & (int)QSkillFxType.TARGET_HANG_POINT) != 0)
                    {
                        posTarget = FightController.GetEffectCamera(posAttacker, int.Parse(effectDisplayConfig._TargetPoint));
                    }

                    if (posTarget != null)
                    {
                        Vector3 posFxHang = transHang.TransformPoint(posOffset);

                        Vector3 posTargetOffset = new Vector3(
                            effectDisplayConfig._TargetOffset[0],
                            effectDisplayConfig._TargetOffset[1],
                            effectDisplayConfig._TargetOffset[2]);

                        Vector3 posTargetHang = posTarget.TransformPoint(posTargetOffset);

                        // MOVE_TO effects travel in a straight line over _Args[0] seconds: from
                        // self to target, or from target to self when SELF_MOVE_TO swaps the
                        // endpoints. Rotation is turned to face the direction of travel.
                        if ((effectDisplayConfig._Type & (int)(QSkillFxType.TARGET_MOVE_TO | QSkillFxType.SELF_MOVE_TO)) != 0)
                        {
                            // 移动
                            if ((effectDisplayConfig._Type & (int)QSkillFxType.SELF_MOVE_TO) != 0)
                            {
                                Vector3 temp = posTargetHang;
                                posTargetHang = posFxHang;
                                posFxHang = temp;
                            }
                            transFx.rotation *= Quaternion.LookRotation(posTargetHang - posFxHang, Vector3.up);
                            transFx.position = posFxHang;

                            Hashtable t = iTween.Hash(
                                                "position", posTargetHang,
                                                "time", effectDisplayConfig._Args[0],
                                                "easetype", iTween.EaseType.linear);
                            iTween.MoveTo(transFx.gameObject, t);
                        }
                        else if ((effectDisplayConfig._Type & (int)(QSkillFxType.LINE_TARGET_TO | QSkillFxType.LINE_SELF_TO | QSkillFxType.LINE_TARGET_FRO_BACK)) != 0)
                        {
                            //包含在garageBoom触发的光束特效中 用来模拟类似quickBeam和quickBeam2的移动光效
                            LineRenderer lineFx = transFx.GetComponent<LineRenderer>();
                            if (lineFx == null)
                            {
                                return;
                            }
                            if ((effectDisplayConfig._Type & (int)QSkillFxType.LINE_SELF_TO) != 0)
                            {
                                Vector3 temp = posTargetHang;
                                posTargetHang = posFxHang;
                                posFxHang = temp;
                            }
                            // The line starts with both points at its start. The TO variants
                            // stretch the end to the far point over _Args[0]. FRO_BACK also pulls
                            // it back after _Args[1] for _Args[2] seconds, and with the REVERSE
                            // bit it drags the target along at the source's height. For example,
                            // args 0.2, 0.5 and 0.3 reach out by 0.2 s, start back at 0.5 s and
                            // finish at 0.8 s.
                            lineFx.SetVertexCount(2);
                            lineFx.SetPosition(0, posFxHang);
                            lineFx.SetPosition(1, posFxHang);
                            if ((effectDisplayConfig._Type & (int)(QSkillFxType.LINE_TARGET_TO | QSkillFxType.LINE_SELF_TO)) != 0)
                            {
                                Hashtable t = iTween.Hash("from", posFxHang,
                                    "to", posTargetHang,
                                    "time", effectDisplayConfig._Args[0],
                                    "easetype", iTween.EaseType.linear,
                                    "onupdate",
                                    new System.Action<object>(delegate(object newValue)
                                    {
                                        lineFx.SetPosition(1, (Vector3)newValue);
                                    }));
                                iTween.ValueTo(transFx.gameObject, t);
                            }
                            else if ((effectDisplayConfig._Type & (int)QSkillFxType.LINE_TARGET_FRO_BACK) != 0)
                            {
                                Hashtable t = iTween.Hash("from", posFxHang,
                                    "to", posTargetHang,
                                    "time", effectDisplayConfig._Args[0],
                                    "easetype", iTween.EaseType.linear,
                                    "onupdate",
                                    new System.Action<object>(delegate(object newValue)
                                    {
                                        lineFx.SetPosition(1, (Vector3)newValue);
                                    }));
                                Hashtable t2 = iTween.Hash("from", posTargetHang,
                                    "to", posFxHang,
                                    "easetype", iTween.EaseType.linear,
                                    "time", effectDisplayConfig._Args[2],
                                    "delay", effectDisplayConfig._Args[1],
                                    "onupdate",
                                    new System.Action<object>(delegate(object newValue)
                                    {
                                        lineFx.SetPosition(1, (Vector3)newValue);
                                        if ((effectDisplayConfig._Type & (int)QSkillFxType.LINE_TARGET_FRO_BACK_REVERSE) != 0)
                                        {
                                            target.transform.position = (Vector3)newValue;
                                            Vector3 temp = target.transform.position;
                                            target.transform.position = new Vector3(temp.x, src.transform.position.y, temp.z);
                                        }
                                    }));
                                iTween.ValueTo(transFx.gameObject, t);
                                iTween.ValueTo(transFx.gameObject, t2);
                            }
                        }
                        else if ((effectDisplayConfig._Type & (int)QSkillFxType.TARGET_MOVE_CHAIN) != 0)
                        {
                            // The effect hops from its anchor through every target of this round
                            // in list order. The first leg takes _Args[0] and each later leg
                            // _Args[1], each starting when the previous one ends. For example,
                            // three targets with 0.3 and 0.2 start legs at 0, 0.3 and 0.5 and
                            // finish at 0.7 s.
                            Vector3[] listChain = new Vector3[skillTargets.Count + 1];
                            listChain[0] = posFxHang;
                            float delay = 0.0f;
                            for (int i = 1; i < listChain.Length; ++i)
                            {
                                listChain[i] = skillTargets[i - 1].actorController.transform.TransformPoint(posTargetOffset);
                                float time = i == 1 ? effectDisplayConfig._Args[0] : effectDisplayConfig._Args[1];
                                Hashtable t = iTween.Hash(
                                        "from", listChain[i - 1],
                                        "to", listChain[i],
                                        "easetype", iTween.EaseType.linear,
                                        "time", time,
                                        "delay", delay,
                                "onupdate", new System.Action<object>(delegate(object newValue)
                                {
                                    transFx.position = (Vector3)newValue;
                                }));
                                iTween.ValueTo(transFx.gameObject, t);
                                delay += time;
                            }

                        }
                    }
                }

                // A duration under 0.01 s is replaced by the particle system's own duration plus
                // 0.1 s.
                float effectTime = skillEffect.ContinuTime;
                if (effectTime < 0.01f)
                {
                    effectTime = QFxManager.GetParticleDuration(transFx) + 0.1f;
                }

                if (effectTime > 0.01f)
                {
                    paramNew.fxInfo = fxInfo;
                    // A buff's continuous effect that uses the buff timer is handed to the source
                    // actor, so the buff controls its lifetime; this requires the source to be a
                    // QFightActorController. Every other effect is destroyed by StopEffect_Handler
                    // after effectTime.
                    if (type == (int)QSkillEvent.BUFF_SHOW_CONTINUE_EFFFCT && paramNew.useBuffTimer)
                    {
                        QBuffInfo buff = paramNew.Buff;
                        QFightActorController src_f = (QFightActorController)src;
                        src_f.AddBuffEffect(buff, skillEffect.EffectDisplayCfg.Id, fxInfo);
                    }
                    else
                    {
                        QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_TIMER_STOP_EFFECT, StopEffect_Handler, fxInfo.fxObject, effectTime);
                    }

                    if (paramNew.Effect.EffectDisplayCfg != null)
                    {
                        if (paramNew.Effect.EffectDisplayCfg.Id == 1395)
                        {
                            if (src != null && target != null)
                            {
                                int key = posAttacker * 1000000 + target.PositionId * 10000 + (int)paramNew.Effect.EffectDisplayCfg.Id;
                                if (!Guardian12SkillEffectDic.ContainsKey(key))
                                {
                                    Guardian12SkillEffectDic.Add(key, paramNew.fxInfo.fxObject);
                                }
                            }
                        }
                        else if (paramNew.Effect.EffectDisplayCfg.Id == 1396)
                        {
                            if (src != null && target != null)
                            {
                                int key = posAttacker * 1000000 + target.PositionId * 10000 + paramNew.Effect.EffectDisplayCfg.Id;
                                if (!Guardian12SkillEffectDic.ContainsKey(key))
                                {
                                    Guardian12SkillEffectDic.Add(key, paramNew.fxInfo.fxObject);
                                }
                            }
                        }
                        else if (paramNew.Effect.EffectDisplayCfg.Id == 10011)
                        {
                            // Unity's overloaded == null means a destroyed object counts as
                            // missing, so a new 10011 effect replaces it. A live one is kept.
                            if (!CachedSpecialSkillEffectDic.ContainsKey(10011) ||
                                (CachedSpecialSkillEffectDic.ContainsKey(10011)
                                    && CachedSpecialSkillEffectDic[10011] == null))
                            {
                                CachedSpecialSkillEffectDic[10011] = paramNew.fxInfo.fxObject;
                            }
                        }
                    }
                }
            }
            paramNew.Clean();
            ObjectPool<QShowEffectParam>.Free(paramNew);
        }

        /// <summary>
        /// Public helper. It looks up an effect config by id and shows it from src toward target
        /// after delay, for the given duration. An unknown id shows nothing.
        /// </summary>
        public void ShowSkillEffect(int effectId, QFightActorController src, QFightActorController target, float delay, float duration)
        {
            EffectDisplayCfg cfg = CfgManager.GetConfigById<EffectDisplayCfg>(effectId);
            if (cfg != null)
            {
                SkillEffectStruct effect = new SkillEffectStruct() { EffectDisplayCfg = cfg, ContinuTime = duration };
                QShowEffectParam param = ObjectPool<QShowEffectParam>.Get();
                param.Reset(1, src, target, effect);
                QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, param ,delay);
            }
        }

        /// <summary>
        /// Deactivates and then destroys the effect. The Unity null check skips objects already
        /// destroyed.
        /// </summary>
        private void StopEffect_Handler(object param)
        {
            GameObject fx = (GameObject)param;
            if (fx != null)
            {
                fx.SetActive(false);
                GameObject.Destroy(fx);
            }
        }

        /// <summary>
        /// 野兽动作
        /// </summary>
        private void BeastAction_Handler(object param)
        {

            // The beast is placed on the anchor for the action's Position. Beasts on the non-host
            // side are turned 180° about y. After the animation, the next action is scheduled at
            // the animation length plus that action's DelayTime, by writing current into the same
            // dictionary. After the last action, the end comes 1 s later.
            Dictionary<string, object> paramNew = (Dictionary<string, object>)param;
            QActorController actorBeast = (QActorController)paramNew["actorBeast"];
            if (actorBeast != null && actorBeast.actorBase.Instance != null)
            {
                Transform transBeast = actorBeast.actorBase.Instance.transform;
                BeastActionStruct[] actions = (BeastActionStruct[])paramNew["actions"];
                int index = (int)paramNew["current"];
                int configId = (int)paramNew["configId"];
                if (index < actions.Length)
                {
                    Transform action = FightController.GetBeastTransByPosition(actions[index].Position);

                    transBeast.position = action.position;
                    if (QFightData.Instance.IsInHostTeam(skillEmitter.posSrc))
                    {
                        transBeast.rotation = action.rotation;
                    }
                    else
                    {
                        Quaternion rotation = Quaternion.Euler(action.rotation.eulerAngles + new Vector3(0f, 180f, 0f));
                        transBeast.rotation = rotation;
                    }

                    float time = QCommon.PlayAnimation(transBeast.animation, actions[index].ActionName, (int)QActionSourceType.BEAST, configId);
                    if (index == actions.Length - 1)//动作播完，close
                    {
                        QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_BEAST_ACTION_END, paramNew, time + 1.0f);
                    }
                    else
                    {
                        paramNew["current"] = index + 1;
                        QEventCenter.Instance.SendTimerEvent(QEventType.SKILL_BEAST_ACTION, paramNew, time + actions[index + 1].DelayTime);
                    }
                }
            }
        }

        /// <summary>
        /// The beast-round end. It destroys the beast, removes round-end buffs and ends the round,
        /// or signals the skill editor. Unlike Call_RoundEnd_Api, it has no bounced damage, control
        /// swap or run-away handling.
        /// </summary>
        private void BeastActionEnd_Handler(object param)
        {
            Dictionary<string, object> paramNew = (Dictionary<string, object>)param;
            QActorController actorBeast = (QActorController)paramNew["actorBeast"];
            if (actorBeast != null)
            {
                GameObject.Destroy(actorBeast.gameObject);
            }
            RemoveBuffWhenRoundEnd();

            if (QFightConfig.IsInSkillEditor)
            {
                QEventCenter.Instance.SendEvent(QEventType.SKILL_END_IN_EDITOR);
            }
            else
            {
                QFightData.Instance.RequestEndRound(isTriggerDeathSummonBuff);
            }
        }

        /// <summary>
        /// Before the skill starts, only the speed and FLUP_VALUE removals pushed by the server are
        /// applied and taken out of the shared list; the rest wait for the round end. --i after
        /// RemoveAt re-checks the element that moved into the slot. For example, [speed, stun,
        /// speed] becomes [stun].
        /// </summary>
        private void RemoveBuffWhenRoundStart()
        {
            List<SyncRemoveBuffPush> buffIdList = QFightData.Instance.RemovedBuffPushList;
            for (int i = 0; i < buffIdList.Count; ++ i)
            {
                BuffCfg buffCfg = CfgManager.GetConfigById<BuffCfg>(buffIdList[i].buff_id);
                switch(buffCfg.BuffType)
                {
                    case (int)QBufType.BOOM_SPEED_SKILL:
                    case (int)QBufType.BOOM_SPEED:
                    case (int)QBufType.FLUP_VALUE:
                    case (int)QBufType.SPEED_OPERATION:
                        DoRemoveBuff(buffIdList[i]);
                        buffIdList.RemoveAt(i);
                        --i;
                        break;
                }
            }
        }

        /// <summary>
        /// Buff targets of this round drop their immediate-remove buffs first. Then every pending
        /// server removal is applied and the shared list is emptied.
        /// </summary>
        private void RemoveBuffWhenRoundEnd()
        {
            if (buffTargets != null)
            {
                for (int i = 0; i < buffTargets.Count; ++i)
                {
                    buffTargets[i].actorController.RemoveAllImmediatelyRemoveBuff();
                }
            }

            List<SyncRemoveBuffPush> buffIdList = QFightData.Instance.RemovedBuffPushList;
            for (int i = 0; i < buffIdList.Count; ++i)
            {
                DoRemoveBuff(buffIdList[i]);
            }
            buffIdList.Clear();
        }

        /// <summary>
        /// 切换镜头
        /// </summary>
        private void ChangeCamera_Handler(object param)
        {
            // Stops the camera's running move and rotate tweens and sets Time.timeScale to the
            // item's SpeedRate times the combat scale. ChangeCameraFinished restores the scale.
            // CameraId 0 changes only the time scale; any other id also stops the shake, marks a
            // camera change and locks gestures.
            Dictionary<string, object> paramNew = (Dictionary<string, object>)param;
            ChangeCameraItem changeCamera = (ChangeCameraItem)paramNew["changeCamera"];
            QSkillEmitter skillSrc = (QSkillEmitter)paramNew["skillSrc"];

            Camera camera = Camera.main;
            iTween.Stop(camera.gameObject, "move");
            iTween.Stop(camera.gameObject, "rotate");

            float continueTime = changeCamera.ContinueTime;
            float timeScale = changeCamera.SpeedRate * QFightData.Instance.GetCombatTimeScale();

            Time.timeScale = timeScale;

            if (changeCamera.CameraId != 0)
            {
                QGfxManager.Instance.StopShakeEffect(camera.gameObject);
                isChangingCamera = true;
                FightController.DisableGesture();
            }

            #region 相对坐标变化
            if (changeCamera.CameraId < 0)
            {
                // -1 turns the camera toward the main target's MIDDLE effect camera over the
                // item's duration, and only when that duration is over 0.01 s.
                if (changeCamera.CameraId == -1 && continueTime > 0.01f)
                {
                    Transform transEffectCamera = FightController.GetEffectCamera(skillSrc.posTarget, (int)QCameraType.MIDDLE);
                    Vector3 forward = transEffectCamera.position - camera.transform.position;
                    Quaternion rotationnew = Quaternion.LookRotation(forward);
                    iTween.RotateTo(camera.gameObject, iTween.Hash("rotation", rotationnew.eulerAngles, "easeType", iTween.EaseType.linear, "time", continueTime));
                }
                // -2 puts the camera back under the saved parent and eases the local pose, and the
                // field of view if it differs, back to the snapshot.
                if (changeCamera.CameraId == -2 && backupParent != null)
                {
                    //因为是最后一个动作，所以修改parent也没问题
                    camera.transform.parent = backupParent;
                    Hashtable tableMove = iTween.Hash(
                            "easeType", iTween.EaseType.easeOutQuad,
                            "time", continueTime,
                            "position", backupLocalPos,
                            "islocal", true);
                    Hashtable tableRotate = iTween.Hash(
                            "easeType", iTween.EaseType.linear,
                            "time", continueTime,
                            "rotation", backupLocalRot,
                            "islocal", true);
                    iTween.MoveTo(camera.gameObject, tableMove);
                    iTween.RotateTo(camera.gameObject, tableRotate);
                    if (Mathf.Abs(camera.fieldOfView - backupFov) > 0.05f)
                    {
                        iTween.ValueTo(camera.gameObject, iTween.Hash("from", camera.fieldOfView, "to", backupFov, "time", continueTime, "easeType", iTween.EaseType.linear,
                            "onupdate", new System.Action<object>(delegate(object newValue)
                            {
                                Camera.main.fieldOfView = (float)newValue;
                            })));
                    }
                }
                // Ids from -3001 to -4999 split into a type (the thousands digit: 3 for the
                // emitter, 4 for the main target) and a stop distance (the remainder). The camera
                // moves along its forward axis to that distance, capped at the current distance so
                // it never backs away. For example, -4020 with the target 100 ahead moves forward
                // 80.
                if (changeCamera.CameraId > -5000 && changeCamera.CameraId < -3000)
                {
                    int type = -changeCamera.CameraId / 1000;
                    float val = -changeCamera.CameraId % 1000;
                    if (type == 3 || type == 4)
                    {
                        Transform posTarget = type == 3 ? skillSrc.actorScr.transform : skillSrc.actorTarget.transform;
                        //远近和方向，点积的结果就是实际移动的距离
                        float allDis = Vector3.Dot(posTarget.position - camera.transform.position, camera.transform.forward);
                        val = val < allDis ? val : allDis;
                        Vector3 posNew = posTarget.position - camera.transform.forward * val;

                        Hashtable tableMove = iTween.Hash(
                            "easeType", iTween.EaseType.easeOutQuad,
                            "time", continueTime,
                            "position", posNew);
                        iTween.MoveTo(camera.gameObject, tableMove);
                    }
                }
            }
            #endregion
            #region 绝对坐标变化
            else if (changeCamera.CameraId > 0)
            {
                // Ids 1–299 use index = id - 1 and a camera number of index % 100. Under 100 the
                // camera is a scene camera; 100–199 are relative to the emitter and 200–299 to the
                // main target. For example, 205 gives camera 4 on the main target. Actor cameras
                // tween in local space under the actor. A duration of 0.01 s or less snaps.
                if (changeCamera.CameraId < 300)
                {
                    int index = changeCamera.CameraId - 1;
                    int actorPos = changeCamera.CameraId < 100 ? -1 : (changeCamera.CameraId < 200 ? skillSrc.posSrc : skillSrc.posTarget);
                    Camera cameraTarget = FightController.GetCameraByIndex(index % 100, actorPos);
                    if (cameraTarget != null)
                    {
                        Transform transActor = FightController.GetActorTransByPosition(actorPos);
                        camera.transform.parent = transActor == null ? FightController.TransFX.parent : transActor;
                        if (continueTime > 0.01f)
                        {
                            Hashtable tableMove = iTween.Hash("easeType", iTween.EaseType.easeOutQuad, "time", continueTime);
                            Hashtable tableRotate = iTween.Hash("easeType", iTween.EaseType.linear, "time", continueTime);
                            if (index < 100)
                            {
                                tableMove.Add("position", cameraTarget.transform.position);
                                tableRotate.Add("rotation", cameraTarget.transform.eulerAngles);
                            }
                            else
                            {
                                tableMove.Add("position", cameraTarget.transform.localPosition);
                                tableMove.Add("islocal", true);
                                tableRotate.Add("rotation", cameraTarget.transform.localEulerAngles);
                                tableRotate.Add("islocal", true);
                            }
                            iTween.MoveTo(camera.gameObject, tableMove);
                            iTween.RotateTo(camera.gameObject, tableRotate);
                            if (Mathf.Abs(camera.fieldOfView - cameraTarget.fieldOfView) > 0.05f)
                            {
                                Hashtable table = iTween.Hash("from", camera.fieldOfView, "to", cameraTarget.fieldOfView, "time", continueTime, "easeType", iTween.EaseType.linear,
                                    "onupdate", new System.Action<object>(delegate(object newValue)
                                    {
                                        Camera.main.fieldOfView = (float)newValue;
                                    }));
                                iTween.ValueTo(camera.gameObject, table);
                            }
                        }
                        else
                        {
                            QCommon.SetMainCamera(cameraTarget);
                        }
                    }
                }
                else
                {
                    // Ids above 900 follow the iTweenPath2 registered under that id, then take its
                    // end camera's rotation and field of view. Ids from 300 to 900 do nothing
                    // here.
                    if (changeCamera.CameraId > 900)
                    {
                        iTweenPath2 path = iTweenPath2.paths[changeCamera.CameraId];
                        if (path != null)
                        {
                            Vector3[] pathArr = path.GetNodes(false);

                            Hashtable tableMove = iTween.Hash(
                                "path", pathArr,
                                "time", continueTime,
                                "movetopath", true,
                                "easetype", iTween.EaseType.linear);

                            Hashtable tableRotate = iTween.Hash(
                                "rotation", path.camEnd.transform.eulerAngles,
                                "time", continueTime,
                                "easetype", iTween.EaseType.linear);

                            iTween.MoveTo(Camera.main.gameObject, tableMove);
                            iTween.RotateTo(Camera.main.gameObject, tableRotate);

                            if (Mathf.Abs(Camera.main.fieldOfView - path.camEnd.fieldOfView) > 0.05f)
                            {
                                Hashtable table = iTween.Hash("from", Camera.main.fieldOfView, "to", path.camEnd.fieldOfView, "time", continueTime, "easeType", iTween.EaseType.linear,
                                    "onupdate", new System.Action<object>(delegate(object newValue)
                                    {
                                        Camera.main.fieldOfView = (float)newValue;
                                    }));
                                iTween.ValueTo(Camera.main.gameObject, table);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Each effect gets its own pooled param, scheduled at that effect's DelayTime. A null
        /// array does nothing.
        /// </summary>
        private void Call_ShowEffect(QActorController src, QFightActorController target, SkillEffectStruct[] effects)
        {
            if (effects != null)
            {
                for (int i = 0; i < effects.Length; ++i)
                {
                    QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
                    paramNew.Reset((int)QSkillEvent.SKILL_SHOW_EFFECT, src, target, effects[i]);
                    QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew, effects[i].DelayTime);
                }
            }
        }

        /// <summary>
        /// Each shake is scheduled on its own at its delay, carrying only its ShakeEffectCfg.
        /// </summary>
        private void Call_CameraShake(CameraShakeStruct[] cameraShakes)
        {
            if (cameraShakes != null)
            {
                for (int i = 0; i < cameraShakes.Length; ++i)
                {
                    ShakeEffectCfg config = cameraShakes[i].ShakeEffectCfg;
                    QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_SKILL_CAMERA_SHAKE, config, cameraShakes[i].DelayTime);
                }
            }
        }

        /// <summary>
        /// Cancels any pending gesture re-enable, so overlapping shakes keep input locked until the
        /// last one ends. ROTATION shakes rotate the camera; every other type moves it. Gestures
        /// come back 0.5 s after the shake ends, unless a camera sequence is still running, in
        /// which case ChangeCameraFinished re-enables them.
        /// </summary>
        private void CameraShake_Handler(object param)
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ENABLE_GESTURE_AFTER_SHAKE);
            if (!isChangingCamera)
            {
                FightController.DisableGesture();
            }
            ShakeEffectCfg cfg = (ShakeEffectCfg)param;
            Vector3 shake = new Vector3(cfg._Shake[0], cfg._Shake[1], cfg._Shake[2]);
            QCameraShake.ShakeType shakeType = QCameraShake.ShakeType.Position;
            if (cfg.Type == (int)QCameraShakeType.TRANSITION)
            {
                shakeType = QCameraShake.ShakeType.Position;
            }
            else if (cfg.Type == (int)QCameraShakeType.ROTATION)
            {
                shakeType = QCameraShake.ShakeType.Rotation;
            }
            QGfxManager.Instance.ShakeEffect(Camera.main.gameObject, shakeType, "skill", cfg.Time, 0, shake, 0.05f);

            QEventCenter.Instance.SendTimerEvent(QEventType.ENABLE_GESTURE_AFTER_SHAKE, null, cfg.Time + 0.5f);
        }

        /// <summary>
        /// Gesture input is left locked while a camera sequence is still running.
        /// </summary>
        private void EnableGestureAfterShake_Handler(object param)
        {
            if (!isChangingCamera)
            {
                FightController.EnableGesture();
            }
        }

        /// <summary>
        /// The effect shows on the buff's actor, which is both source and target.
        /// BUFF_WILL_BE_KILLED_IN_FUTURE buffs use BUFF_EVENT_SHOW_EFFECT, which reaches the same
        /// handler. Delays under 0.01 s send at once; longer ones use buff timers, the ones Destroy
        /// clears with ClearBuffTimer.
        /// </summary>
        private void ShowBuffEffect(QFightActorController actor, QBuffInfo buff, SkillEffectStruct effect, float delay, bool use_buff_timer = false)
        {
            QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
            paramNew.Reset((int)QSkillEvent.BUFF_SHOW_CONTINUE_EFFFCT, actor, actor, effect);
            paramNew.Buff = buff;
            paramNew.useBuffTimer = use_buff_timer;
            int evnet_id = buff.buffType == BuffType.BUFF_WILL_BE_KILLED_IN_FUTURE ?
                QEventType.BUFF_EVENT_SHOW_EFFECT : QEventType.EVENT_SKILL_SHOW_EFFECT;
            if (delay < 0.01f)
            {
                QEventCenter.Instance.SendEvent(evnet_id, paramNew);
            }
            else
            {
                QEventCenter.Instance.SendBuffTimerEvent(evnet_id, paramNew, delay);
            }
        }

        /// <summary>
        /// Forwards the skill id only when the push is for the local player's position and an actor
        /// is there.
        /// </summary>
        private void ReceiveSkill_Handler(object param)
        {
            UseSkillPush push = (UseSkillPush)param;
            QFightActorController actorController = FightController.GetActorControllerByPosition(push.position_id);
            if (actorController != null && push.position_id == FightController.PlayerPosition)
            {
                QEventCenter.Instance.SendEvent(QEventType.CS_PUSH_SKILL, push.skill_id);
            }
        }

        /// <summary>
        /// Timer target for Call_AddBuff. Buffs without an actor are skipped; after a buff is
        /// added, the buff timers are updated.
        /// </summary>
        private void AddBuff_Handler(object param)
        {
            QBuffInfo buff = (QBuffInfo)param;
            if (buff != null && buff.actorController != null)
            {
                DoAddBuff(buff);
                QEventCenter.Instance.UpdateBuffTimer();
            }
        }

        /// <summary>
        /// Public, and also used for passive buffs. It adds the buff to its actor first, then
        /// applies the visible results: loop and init effects, effects spread over time for
        /// will-be-killed buffs, special material and scale changes, cooldown clearing, energy, and
        /// type-specific actions.
        /// </summary>
        public void DoAddBuff(QBuffInfo buff)
        {
            buff.actorController.AddBuff(buff);
            if (skillEmitter != null)
            {
                // When the buff leaves the round's own emitter dead and the buff is
                // BUFF_REMOVE_HP_BY_RATIO, the emitter and its head info are hidden at once.
                if (!skillEmitter.isBeast && skillEmitter.posSrc == buff.actorController.PositionId && skillEmitter.actorScr.IsDead)//死亡血咒造成死亡
                {
                    if (buff.buffType == BuffType.BUFF_REMOVE_HP_BY_RATIO)
                    {
                        skillEmitter.actorScr.HeadInfo.SetActive(false);
                        skillEmitter.actorScr.gameObject.SetActive(false);
                    }
                }
            }

            Dictionary<int, List<SkillEffectStruct>> allEffects = GetBuffEffectDic(buff.buffCfg.DicAllEffects);
            if (allEffects != null)
            {
                foreach (KeyValuePair<int, List<SkillEffectStruct>> pair in allEffects)
                {
                    if (pair.Key == (int)QBuffPlayType.LOOP || pair.Key == (int)QBuffPlayType.BY_INIT)//循环播放
                    {
                        List<SkillEffectStruct> loopEffect = pair.Value;
                        for (int i = 0; i < loopEffect.Count; i++)
                        {
                            ShowBuffEffect(buff.actorController, buff, loopEffect[i], loopEffect[i].DelayTime, true);
                        }
                    }
                }
                // BY_TRIGGER effects of a will-be-killed buff are spread evenly over Arg1 seconds.
                // For example, Arg1 of 6 with three effects at delay 0 gives 0, 2 and 4 s.
                List<SkillEffectStruct> continueEffect = null;
                if (buff.buffType == BuffType.BUFF_WILL_BE_KILLED_IN_FUTURE && allEffects.TryGetValue((int)QBuffPlayType.BY_TRIGGER, out continueEffect))
                {
                    float interval = buff.buffCfg.Arg1 * 1.0f / continueEffect.Count;
                    for (int i = 0; i < continueEffect.Count; ++i)
                    {
                        float delayTime = continueEffect[i].DelayTime + i * interval;
                        ShowBuffEffect(buff.actorController, buff, continueEffect[i], delayTime, true);
                    }
                }
            }

            Dictionary<int, string> DicSpecialEffect = buff.buffCfg.DicSpecialEffect;
            if (DicSpecialEffect != null)
            {
                // SCALE reads "factor,speed,delay" and counts scale-ups in ScaleRefCount. A rage
                // boss whose revive partner exists shows a warning with %1 and %2 replaced by the
                // two names, cleared after 5 s.
                if (DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.SCALE))
                {
                    string[] param = DicSpecialEffect[(int)QSpecialBuffDisType.SCALE].Split(',');
                    float factor = float.Parse(param[0]);
                    float speed = float.Parse(param[1]);
                    float delay = float.Parse(param[2]);

                    Hashtable hashTable = iTween.Hash("x", factor, "y", factor, "z", factor, "time", speed, "delay", delay);
                    iTween.ScaleTo(buff.actorController.gameObject, hashTable);
                    buff.actorController.ScaleRefCount++;

                    if (buff.actorController.BossType == QBossType.RAGE_BOSS)
                    {
                        QFightActorController otherBoss = FightController.GetBoss(QBossType.REVIVE_BOSS);
                        if (otherBoss != null)
                        {
                            string desc = buff.actorController.BossDesc;
                            desc = desc.Replace("%1", buff.actorController.Name);
                            desc = desc.Replace("%2", otherBoss.Name);
                            QFightData.ShowWarning(true, desc);
                            QEventCenter.Instance.SendTimerActionEvent(QEventType.SKILL_NAME_DELAY, (o) => { QFightData.ShowWarning(false, string.Empty); }, null, 5.0f);
                        }
                    }
                }
                // FROZEN swaps the material only while FrozenRefCount is zero or less. GRAY raises
                // that count and swaps the material only on the first raise.
                if (DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.FROZEN))
                {
                    if (buff.actorController.FrozenRefCount <= 0)
                    {
                        buff.actorController.ChangeActorMaterial("Shader/RoleHideMat");
                    }
                }
                if (DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.GRAY))//变灰
                {
                    buff.actorController.FrozenRefCount++;
                    if (buff.actorController.FrozenRefCount == 1)
                    {
                        buff.actorController.ChangeActorMaterial("Shader/RoleFrozenMat");
                    }
                }
                if (DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.PETRIFACTION) && buff.actorController.PetrifactionRefCount <= 0)//石化
                {
                    buff.actorController.ChangeActorMaterial("Shader/RolePetrifaction");
                }
                // Hold raises HoldPersonRefCount and stops the current action. The two
                // animation-suffix entries switch the actor's animation set when their value is
                // not empty.
                if (DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.HOLD_PERSON))//定身
                {
                    buff.actorController.HoldPersonRefCount++;
                    buff.actorController.StopAction();
                }
                if (DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.CHANGE_ANIMATION_WITHOUT_IDLE))
                {
                    string changeActions = DicSpecialEffect[(int)QSpecialBuffDisType.CHANGE_ANIMATION_WITHOUT_IDLE];
                    if (!string.IsNullOrEmpty(changeActions))
                    {
                        buff.actorController.ChangeAnimationWithSuffix(changeActions);
                    }
                }
                if (DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.BOSS_RAGE))
                {
                    string changeActions = DicSpecialEffect[(int)QSpecialBuffDisType.BOSS_RAGE];
                    if (!string.IsNullOrEmpty(changeActions))
                    {
                        buff.actorController.ChangeAnimationWithSuffix(changeActions);
                    }
                }
            }
            // Cleared cooldowns are sent to the skill UI only for the leading actor.
            if (buff.clearCdSkillId.Count > 0)
            {
                if (buff.actorController.IsLeadingActor)
                {
                    QEventCenter.Instance.SendEvent(QEventType.SKILL_CLEAR_CD, buff.clearCdSkillId);
                }
            }
            if (buff.energyAdd > 0)
            {
                buff.actorController.Energy += buff.energyAdd;
            }
            switch (buff.buffType)
            {
                case BuffType.BUFF_SNEER://嘲讽
                    {
                        // A taunted actor is tied to the current emitter's position, or -1 before
                        // any round has started.
                        buff.actorController.SneerId = skillEmitter != null ? skillEmitter.posSrc : -1;
                        break;
                    }
                case BuffType.BUFF_SILENCE://沉默
                    {
                        ++buff.actorController.SilencedRefCount;
                        break;
                    }
                case BuffType.BUFF_HIDE://隐藏
                    {
                        // A hidden actor cannot stay the main target, so the selection is cleared.
                        buff.actorController.IsHide = true;
                        if (QFightData.Instance.MainTargetId == buff.actorController.PositionId)
                        {
                            FightController.SetMainTargetId(-1);
                        }
                        break;
                    }
                case BuffType.BUFF_TURN_TO_ELITE_MONSTER://变成精英怪
                    {
                        for (int i = 0; i < buff.eliteCombaterList.Count; ++i)
                        {
                            CreateEliteMonster(buff.eliteCombaterList[i], buff.buffCfg);
                        }
                        break;
                    }
                case BuffType.BUFF_CREATE_NEW_MONSTER://创建英雄排表一样的怪物
                    {
                        for (int i = 0; i < buff.eliteCombaterList.Count; ++i)
                        {
                            CreateNewMonster(buff.eliteCombaterList[i], buff.buffCfg);
                        }
                        break;
                    }
                case BuffType.BUFF_CREATE_NEW_MONSTER_AND_INIT_AI://玉帝被动阶段四：禁卫挡箭，创建怪物并执行动作
                    {
                        for (int i = 0; i < buff.eliteCombaterList.Count; ++i)
                        {
                            CreateGuardian10(buff.eliteCombaterList[i]);
                        }
                        break;
                    }
                case BuffType.BUFF_CREATE_NEW_UNTARGETABLE_MONSTER://玉帝阶段1技能：创建不能选中的怪物

                    {
                        for (int i = 0; i < buff.eliteCombaterList.Count; ++i)
                        {
                            CreateGuardian10SummonMonster(buff.eliteCombaterList[i]);
                        }
                        break;
                    }
                case BuffType.BUFF_WILL_KILL_CRAZY_IN_FUTURE://准备玩命
                    {
                        buff.actorController.IsPlayingSpecialIdle = true;
                        buff.actorController.ChangeAnimationWithSuffix("_stage_2");
                        buff.actorController.PlayAnimWithSuffix("fight_idle", true);
                        QFightData.ShowWarning(true, buff.actorController.BossDesc);
                        break;
                    }
                case BuffType.BUFF_TURN_BACK_PROGRESS_BAR://时间倒退
                    {
                        buff.actorController.TurnBackProgressBar();
                        break;
                    }
            }
        }

        /// <summary>
        /// Replaces the actor at the combater's position: the old head info and actor base are
        /// released and a new actor is created and set to idle. CREATE_NEW_CRI_MONSTER must have
        /// exactly two comma fields, and the first is an effect id shown on the new actor. A new
        /// actor with AnimConfig 628 also gets an extra effect for 3 s.
        /// </summary>
        private void CreateNewMonster(CombaterDto monster, BuffCfg buffCfg)
        {
            int specialEffect = 0;
            if(buffCfg.DicSpecialEffect != null && buffCfg.DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.CREATE_NEW_CRI_MONSTER))
            {
                string[] effectCfgs = buffCfg.DicSpecialEffect[(int)QSpecialBuffDisType.CREATE_NEW_CRI_MONSTER].Split(',');
                if (effectCfgs.Length == 2)
                {
                    specialEffect = int.Parse(effectCfgs[0]);
                }
            }

            QFightActorController actorScr = FightController.GetActorControllerByPosition(monster.position_id);
            if (actorScr != null)
            {
                actorScr.HeadInfo.Destroy();
                QActorManager.Instance.ReleaseActor(actorScr.actorBase, false);
                actorScr.actorBase = null;
            }
            QFightActorController actor = FightController.CreateActor(monster);
            actor.gameObject.SetActive(true);
            actor.HeadInfo.SetActive(true);
            actor.EnterState(FSMState.Fight_Idle, true);

            if (specialEffect > 0)
            {
                SkillEffectStruct effect = new SkillEffectStruct(specialEffect, 0, 0);
                QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
                paramNew.Reset(1, actor, actor, effect);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew);
            }

            if (actor.actorBase != null && actor.actorBase.AnimConfig.Id == 628)
            {
                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("4_ShouHuZheZhangYu_skill_a04_star_fx", 1, true, 3.0f);
                if (fxInfo != null && fxInfo.fxObject != null)
                {
                    fxInfo.fxObject.transform.position = actor.transform.position;
                }
            }
        }

        /// <summary>
        /// Needs a CREATE_NEW_EIL_MONSTER entry "action,effectId" with at least two fields. The new
        /// actor plays the action once and switches to a looping fight_idle when it ends. The
        /// effect is shown at once.
        /// </summary>
        private void CreateEliteMonster(CombaterDto monster, BuffCfg buffCfg)
        {
            if (buffCfg.DicSpecialEffect == null)
            {
                return;
            }
            
            string[] cfgs = buffCfg.DicSpecialEffect[(int)QSpecialBuffDisType.CREATE_NEW_EIL_MONSTER].Split(',');
            if (cfgs.Length < 2)
            {
                return;
            }

            string action = cfgs[0];
            int specialEffect = int.Parse(cfgs[1]);

            QFightActorController actorScr = FightController.GetActorControllerByPosition(monster.position_id);
            actorScr.HeadInfo.Destroy();
            QActorManager.Instance.ReleaseActor(actorScr.actorBase, false);
            actorScr.actorBase = null;

            QFightActorController actor = FightController.CreateActor(monster);
            actor.gameObject.SetActive(true);
            actor.HeadInfo.SetActive(true);

            float time = actor.PlayAnimation(action, false);
            QEventCenter.Instance.SendTimerActionEvent(QEventType.SKILL_NAME_DELAY, (o) =>
            {
                QFightActorController skillTarget2 = (QFightActorController)o;
                if (skillTarget2 != null)
                {
                    skillTarget2.PlayAnimation("fight_idle", true);
                }
            }, actor, time);

            //简单实现，只含一个英雄被施放；若要扩展成多个，准则cfg配成逗号分割，与actor配对处理即可
            SkillEffectStruct effect = new SkillEffectStruct(specialEffect, 0, 0);
            QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
            paramNew.Reset(1, actor, actor, effect);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew);
        }

        /// <summary>
        /// The summoned monster is visible but has no head info, cannot be selected and has its
        /// BoxCollider turned off. The respawn point is changed before creation.
        /// </summary>
        private void CreateGuardian10SummonMonster(CombaterDto monster)
        {
            QFightActorController actorScr = FightController.GetActorControllerByPosition(monster.position_id);
            if (actorScr != null)
            {
                actorScr.HeadInfo.Destroy();
                QActorManager.Instance.ReleaseActor(actorScr.actorBase, false);
                actorScr.actorBase = null;
            }
            //显示
            FightController.ChangeRespawnPos(monster.position_id);
            QFightActorController actor = FightController.CreateActor(monster);
            actor.gameObject.SetActive(true);
            actor.HeadInfo.SetActive(false);
            actor.CanBeSelected = false;
            BoxCollider collider = actor.GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = false;
            }
            //特效
            SkillEffectStruct effect = new SkillEffectStruct((int)QSpecialTreatment.ON_GUARDIAN_10_SUMMON_MONSTER, 0, 0);
            QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
            paramNew.Reset(1, actor, actor, effect);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew);
        }

        /// <summary>
        /// Every actor in slots 6–11 plays its dead animation and is removed when it ends. The
        /// child named "9" under slot 9's respawn point is destroyed before the new monster is
        /// created. The new monster plays begin, then fight_idle if its Animation has stopped, and
        /// gets three creation effects.
        /// </summary>
        private void CreateGuardian10(CombaterDto monster)
        {
            for (int i = 6; i < 12; ++i)
            {
                QFightActorController actor = FightController.GetActorControllerByPosition(i);
                if (actor != null)
                {
                    float displayTime = actor.PlayAnimation("dead", false);
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, CreateGuardianFinish, actor, displayTime);

                    //特效
                    SkillEffectStruct effect = new SkillEffectStruct((int)QSpecialTreatment.ON_GUARDIAN_10_CREATE, 0, 0);
                    QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
                    paramNew.Reset(1, actor, actor, effect);
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew);
                }
            }
            //删掉原来
            int displayPost = 9;
            Transform transRespawn = FightController.GetRespawnTrans(displayPost);
            Transform transFightActor = transRespawn.Find(displayPost.ToString());
            if (transFightActor != null)
            {
                GameObject.Destroy(transFightActor.gameObject);
            }
            //显示
            QFightActorController actorController = FightController.CreateActor(monster);
            actorController.gameObject.SetActive(true);
            actorController.HeadInfo.SetActive(true);
            float displayTime2 = actorController.PlayAnimation("begin", false);
            QEventCenter.Instance.SendTimerActionEvent(QEventType.SKILL_NAME_DELAY, (o) =>
            {
                QFightActorController skillTarget2 = (QFightActorController)o;
                if (skillTarget2 != null)
                {
                    Animation skillTargetAnim = skillTarget2.gameObject.GetComponent<Animation>();
                    if (skillTargetAnim != null)
                    {
                        if (!skillTargetAnim.isPlaying)
                        {
                            actorController.PlayAnimation("fight_idle", true);
                        }
                    }
                }
            }, actorController, displayTime2);
            //特效
            List<int> fx = new List<int>() {
                (int)QSpecialTreatment.ON_GUARDIAN_10_CREATE_EFFECT0,
                (int)QSpecialTreatment.ON_GUARDIAN_10_CREATE_EFFECT1,
                (int)QSpecialTreatment.ON_GUARDIAN_10_CREATE_EFFECT2
            };
            for (int i = 0; i < fx.Count; ++i)
            {
                SkillEffectStruct effect = new SkillEffectStruct(fx[i], 0, 0);
                QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
                paramNew.Reset(1, actorController, actorController, effect);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew);
            }
        }

        /// <summary>
        /// Marks the actor REMOVED and hides it with its head info.
        /// </summary>
        private void CreateGuardianFinish(object param)
        {
            QFightActorController actor = (QFightActorController)param;
            if (actor != null)
            {
                actor.ActorState = (int)QActorCombatState.REMOVED;
                actor.HeadInfo.SetActive(false);
                actor.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Removing a SPEED_OPERATION buff restores the speed sent with the push. Removal is
        /// skipped when no actor sits at that position.
        /// </summary>
        private void DoRemoveBuff(SyncRemoveBuffPush param)
        {
            int _position = param.position;
            int buff_id = param.buff_id;
            int _speed = param.speed;
            QFightActorController actorController = FightController.GetActorControllerByPosition(_position);
            if (actorController != null)
            {
                BuffCfg buffCfg = CfgManager.GetConfigById<BuffCfg>(buff_id);
                if (buffCfg.BuffType == (int)QBufType.SPEED_OPERATION)
                {
                    actorController.Speed = _speed;
                }
                actorController.RemoveBuff(buff_id, param.is_removed_by_event);
            }
        }

        /// <summary>
        /// Runs 1 s after a death. The first death-summon entry for the actor's position fires only
        /// if the actor is still at zero hp or less; it plays the trigger effect and sends
        /// SKILL_DEAD_SUMMON_COM. An actor revived in the meantime triggers nothing.
        /// </summary>
        private void CheckDeathSummonBuff(object param)
        {
            QFightActorController actor = (QFightActorController)param;
            for (int i = 0; i < deathSummonCombaters.Count; ++i)
            {
                CombaterDto com = deathSummonCombaters[i].monster_death_summon_combater;
                if (actor.DisHp <= 0 && actor.PositionId == com.position_id)
                {
                    AddBuffEffect(actor, deathSummonCombaters[i].buff_id, QBuffPlayType.BY_TRIGGER);
                    QEventCenter.Instance.SendEvent(QEventType.SKILL_DEAD_SUMMON_COM, deathSummonCombaters[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// 处理死亡
        /// </summary>
        private void DoDead(QFightActorController actor)
        {
            // At zero hp or less, when this round has any death-summon combater, the actor dies
            // through Dead_Api, the round is marked as waiting for a summon, and a check is
            // scheduled for 1 s later. Without death-summon combaters, only the main-target
            // selection is cleared.
            if (actor.DisHp <= 0)
            {
                if (deathSummonCombaters.Count > 0)
                {
                    actor.Dead_Api();
                    isTriggerDeathSummonBuff = true;
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.SKILL_NAME_DELAY, CheckDeathSummonBuff, actor, 1);
                }
                else if (QFightData.Instance.MainTargetId == actor.PositionId)
                {
                    FightController.SetMainTargetId(-1);
                }
            }

            // A kill by the leading actor's own skill adds energy when the victim's position is in
            // the server's list, or always in the first combat. It sends the UI event at the
            // victim's position and asks the combat end to wait 1.3 s.
            if (actor.IsDead && !skillEmitter.isBeast && skillEmitter.actorScr.IsLeadingActor)
            {
                //玩家的英雄击杀目标时加能量
                if (skillEmitter.addEnergyPositonIdList.Contains(actor.PositionId) || QFirstCombat.CombatInstance != null)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_KILL_TARGET_ADD_ENERGY, actor.transform.position);
                    QFightData.Instance.SetNeedWaitWhenCombatEnd(1.3f);
                }
            }
        }

        /// <summary>
        /// Callers pass -hp_change, so a hp_change of -30 becomes 30 damage here.
        /// </summary>
        private void DoDropHpBuff(QFightActorController actor, int damage)
        {
            actor.AddFloatText(damage);
            actor.DisHp -= damage;
            DoDead(actor);
        }

        /// <summary>
        /// Actors other than the leading actor also get the energy added to RealEnergy.
        /// </summary>
        private void DoRecoverEnergyBuff(QFightActorController actor, int energy)
        {
            actor.Energy += energy;
            if (!actor.IsLeadingActor)
            {
                actor.RealEnergy += energy;
            }
        }

        /// <summary>
        /// The heal floats as negative damage and is added to the displayed hp; no death check
        /// runs.
        /// </summary>
        private void DoRecoverHpBuff(QFightActorController actor, int hp)
        {
            actor.AddFloatText(-hp);
            actor.DisHp += hp;
        }

        /// <summary>
        /// 玩家被击杀目标的单位加能量
        /// </summary>
        private void AddPlayerEnergy_Handler(object param)
        {
            // The parameter is the energy amount as an int. A dead player gets nothing.
            QFightActorController player = FightController.GetActorControllerByPosition(FightController.PlayerPosition);
            if (!player.IsDead)
            {
                int addEnergyNum = (int)param;
                player.Energy += addEnergyNum;
            }
        }

        /// <summary>
        /// Every key (actor, buff, effect, delay, use_buff_timer) must be present. delay must be a
        /// boxed float and use_buff_timer a boxed bool, or unboxing throws.
        /// </summary>
        private void SendBuffEffect_Handler(object param)
        {
            Dictionary<string, object> search = (Dictionary<string, object>)param;
            QFightActorController actor = (QFightActorController)search["actor"];
            QBuffInfo buff = (QBuffInfo)search["buff"];
            SkillEffectStruct effect = (SkillEffectStruct)search["effect"];
            float delay = (float)search["delay"];
            bool use_buff_timer = (bool)search["use_buff_timer"];
            ShowBuffEffect(actor, buff, effect, delay, use_buff_timer);
        }

        private void BuffLimitSkill_Handler(object param)
        {
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_LIMIT_SKILL, true);
        }

        /// <summary>
        /// Brings the actor back at the given hp (real and displayed), shows the FAKE_DEATH label,
        /// reapplies its passive-skill buffs and plays the buff's trigger effect.
        /// </summary>
        private void TriggerFakeDeath_Handler(object param)
        {
            Dictionary<string, object> search = (Dictionary<string, object>)param;
            int actor_id = (int)search["actor_id"];
            int hp = (int)search["hp"];
            int buff_id = (int)search["buff_id"];
            QFightActorController actorCtrl = FightController.GetActorControllerByPosition(actor_id);
            actorCtrl.ActorState = (int)QActorCombatState.ALIVE;
            actorCtrl.HeadInfo.SetActive(true);
            actorCtrl.RealHp = hp;
            actorCtrl.DisHp = hp;
            actorCtrl.EnterState(FSMState.Fight_Idle);
            actorCtrl.HeadInfo.ShowInjureState(QAttackedType.FAKE_DEATH);

            if (QFightData.Instance.PassiveSkillBuffDic.ContainsKey(actorCtrl.PositionId))
            {
                FightController.DoAddPassiveSkillBuffDtoList(QFightData.Instance.PassiveSkillBuffDic[actorCtrl.PositionId]);
            }

            AddBuffEffect(actorCtrl, buff_id, QBuffPlayType.BY_TRIGGER);
        }

        /// <summary>
        /// Applies one periodic buff tick pushed by the server. BLOOD and DOT lower hp and may
        /// kill; BLOOD_OPERATION heals, with an effect only for a positive change;
        /// ADD_EMEPRY_BY_SUMMON adds energy. Real hp is always taken from left_hp rather than
        /// worked out here.
        /// </summary>
        private void SyncBuffEffect_Handler(object param)
        {
            SyncBuffEffectPush push = (SyncBuffEffectPush)param;
            BuffCfg buffCfg = CfgManager.GetConfigById<BuffCfg>(push.buff_id);
            QFightActorController actorController = FightController.GetActorControllerByPosition(push.position);
            if (actorController != null)
            {
                QBuffPlayType playType = QBuffPlayType.LOOP;
                switch (buffCfg.BuffType)
                {
                    case (int)QBufType.BLOOD://掉血
                    case (int)QBufType.DOT:
                        playType = QBuffPlayType.BY_INTERVAL;
                        actorController.RealHp = actorController.GetRealHp(push.left_hp);
                        DoDropHpBuff(actorController, -push.hp_change);
                        AddBuffEffect(actorController, push.buff_id, playType);
                        break;
                    case (int)QBufType.BLOOD_OPERATION://恢复血量
                        playType = QBuffPlayType.BY_INTERVAL;
                        actorController.RealHp = actorController.GetRealHp(push.left_hp);
                        DoRecoverHpBuff(actorController, push.hp_change);
                        if (push.hp_change > 0)
                        {
                            AddBuffEffect(actorController, push.buff_id, playType);
                        }
                        break;
                    case (int)QBufType.ADD_EMEPRY_BY_SUMMON:
                        playType = QBuffPlayType.BY_INTERVAL;
                        DoRecoverEnergyBuff(actorController, push.energy_change);
                        AddBuffEffect(actorController, push.buff_id, playType);
                        break;
                }

                // The first death-summon entry for this actor's position plays its trigger effect
                // and announces the summon.
                if (push.death_summon_combater != null && push.death_summon_combater.Count > 0)
                {
                    for (int i = 0; i < push.death_summon_combater.Count; ++i)
                    {
                        CombaterDto com = push.death_summon_combater[i].monster_death_summon_combater;
                        if (actorController.PositionId == com.position_id)
                        {
                            AddBuffEffect(actorController, push.death_summon_combater[i].buff_id, QBuffPlayType.BY_TRIGGER);
                            QEventCenter.Instance.SendEvent(QEventType.SKILL_DEAD_SUMMON_COM, push.death_summon_combater[i]);
                            break;
                        }
                    }
                }

                // 1 starts the ON_DYING effect after 1.5 s, once only: the key is added before the
                // effect exists. -1 destroys whatever object the key holds and removes the key, so
                // the next 1 can show it again.
                if (push.add_damage_when_low_hp == 1)
                {
                    if (!CachedSpecialSkillEffectDic.ContainsKey((int)QSpecialTreatment.ON_DYING))
                    {
                        CachedSpecialSkillEffectDic.Add((int)QSpecialTreatment.ON_DYING, null);
                        ShowSkillEffect((int)QSpecialTreatment.ON_DYING, actorController, actorController, 1.5f, 999999f);
                    }
                }
                else if (push.add_damage_when_low_hp == -1)
                {
                    if (CachedSpecialSkillEffectDic.ContainsKey((int)QSpecialTreatment.ON_DYING))
                    {
                        GameObject fxGameObject = CachedSpecialSkillEffectDic[(int)QSpecialTreatment.ON_DYING];
                        if (fxGameObject != null)
                        {
                            GameObject.Destroy(fxGameObject);
                        }
                        CachedSpecialSkillEffectDic.Remove((int)QSpecialTreatment.ON_DYING);
                    }
                }
            }
        }

        ///////////////////////触发相关buff
        private void TriggerSkillEmitterBuffEffect()
        {
            // Trigger effects play on the emitter for each trigger buff id, and AddBuffEffect
            // skips ids of zero or less. A tolerance buff id writes the server's tolerance to the
            // actor. An ignore-cooldown trigger clears this skill's own cooldown, but only for the
            // leading actor.
            QBuffPlayType type = QBuffPlayType.BY_TRIGGER;
            AddBuffEffect(skillEmitter.actorScr, skillEmitter.triggerAddCritWhenMissBuffId, type);
            AddBuffEffect(skillEmitter.actorScr, skillEmitter.triggerIgnoreCdBuffId, type);
            AddBuffEffect(skillEmitter.actorScr, skillEmitter.triggerAddDamageWhenKillBuffId, type);
            if (skillEmitter.toleranceBuffId > 0)
            {
                skillEmitter.actorScr.Tolerance = skillEmitter.tolerance;
                if (skillEmitter.tolerance > skillEmitter.actorScr.Tolerance)
                {
                    AddBuffEffect(skillEmitter.actorScr, skillEmitter.toleranceBuffId, type);
                }
            }
            if (skillEmitter.triggerIgnoreCdBuffId > 0)
            {
                if (skillEmitter.actorScr.IsLeadingActor)
                {
                    QEventCenter.Instance.SendEvent(QEventType.SKILL_CLEAR_CD, new List<int>() { skillEmitter.skillId });
                }
            }
        }
        /// <summary>
        /// The nine trigger effects play at delay_time, which Call_AttackedHurt sets to the latest
        /// hurt time; ids of zero or less are skipped. CHANGE_SKILL_UI is "count,effectId" groups
        /// separated by '@'. The group matching the current count shows its effect for 999999 s;
        /// for example, "1,500@2,501" with a count of 2 shows effect 501.
        /// </summary>
        private void TriggerSkillTargetBuffEffect(QSkillTarget skill_target, float delay_time)
        {
            QBuffPlayType type = QBuffPlayType.BY_TRIGGER;
            AddBuffEffect(skill_target.actorController, skill_target.triggerAddDamageAdjustBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.triggerReduceDeadlyDamageBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.resistDeadlyHitBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.resistedDeadlyHitBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.triggerAddHpByDamageBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.protectBackBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.triggerEnergyToHpWhenDieBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.triggerHitByOtherAddEnergyBuffId, type, delay_time);
            AddBuffEffect(skill_target.actorController, skill_target.coupleSaveBuffId, type, delay_time);
            if (skill_target.triggerAddDamageAdjustBuffId > 0)
            {
                QBuffInfo buff = skill_target.actorController.FindBuffByType(QBufType.PHYSICAL_DAMAGE_UP_PERCENT_WITH_CONDITION);
                if (buff != null)
                {
                    Dictionary<int, string> DicSpecialEffect = buff.buffCfg.DicSpecialEffect;
                    if (DicSpecialEffect != null && DicSpecialEffect.ContainsKey((int)QSpecialBuffDisType.CHANGE_SKILL_UI))
                    {
                        string[] allEffectParam = DicSpecialEffect[(int)QSpecialBuffDisType.CHANGE_SKILL_UI].Split('@');
                        for (int i = 0; i < allEffectParam.Length; i++)
                        {
                            string[] cfgs = allEffectParam[i].Split(',');
                            if (int.Parse(cfgs[0]) == skill_target.triggerAddDamageAdjustCount)
                            {
                                int effectId = int.Parse(cfgs[1]);
                                SkillEffectStruct skill_effect = new SkillEffectStruct(effectId, 0, 999999);
                                ShowBuffEffect(skill_target.actorController, buff, skill_effect, delay_time);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public. It plays the buff config's effects of one play type on the actor, each at its
        /// own delay plus delay_time. A buff id of zero or less, or a play type the config does not
        /// list, does nothing.
        /// </summary>
        public void AddBuffEffect(QFightActorController actor, int buff_id, QBuffPlayType play_type, float delay_time = 0)
        {
            if (buff_id > 0)
            {
                BuffCfg buffCfg = CfgManager.GetConfigById<BuffCfg>(buff_id);
                Dictionary<int, List<SkillEffectStruct>> allEffects = GetBuffEffectDic(buffCfg.DicAllEffects);
                if (allEffects != null && allEffects.ContainsKey((int)play_type))
                {
                    List<SkillEffectStruct> loopEffect = allEffects[(int)play_type];
                    for (int i = 0; i < loopEffect.Count; i++)
                    {
                        SkillEffectStruct effect = loopEffect[i];
                        // The entry is the buff config's own, so the extra delay is added to a
                        // local and the config is left as it is.
                        float delay = effect.DelayTime + delay_time;
                        QShowEffectParam paramNew = ObjectPool<QShowEffectParam>.Get();
                        paramNew.Reset(1, actor, actor, effect);
                        QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_SKILL_SHOW_EFFECT, paramNew, delay);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Hides the actor's weapons; a null actor is ignored.
        /// </summary>
        private void HiddenOwnWeapon_Handler(object param)
        {
            QFightActorController actor = (QFightActorController)param;
            if (actor != null)
            {
                actor.SetWeaponActive(false);
            }
        }

        /// <summary>
        /// Shows the actor's weapons again; a null actor is ignored.
        /// </summary>
        private void ShowOwnWeapon_Handler(object param)
        {
            QFightActorController actor = (QFightActorController)param;
            if (actor != null)
            {
                actor.SetWeaponActive(true);
            }
        }

        /// <summary>
        /// Called while the sequence is being built, not from a timer, so FightController gets the
        /// item's delay and duration and handles the timing itself.
        /// </summary>
        private void ChangeCamera_DealWithHL(ChangeCameraItem ChangeCameraItem)
        {
            FightController.StartSkillHL(ChangeCameraItem.DelayTime, ChangeCameraItem.ContinueTime);
        }

        /// <summary>
        /// The first combat may insert a dialog, keyed on 3 and the skill id, that takes the round
        /// data. Only when no dialog is inserted does the round start here.
        /// </summary>
        private void FirstCombatStartRound_Handler(object param)
        {
            QStartRoundData data = (QStartRoundData)param;
            bool isInsertDialog = QFightData.Instance.InsertCombatDialog(3, data.skillEmitter.skill_id, data);
            if (!isInsertDialog)
            {
                StartRound(data);
            }
        }
    }
}
