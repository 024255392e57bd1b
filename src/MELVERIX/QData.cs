/*
 * Holds the data one combat round is played back from: the received round lists, per-skill emitter
 * and target records, and buff records tied to the fight actor they act on. QBuffTarget turns a
 * received BuffTarget into a list of QBuffInfo. Each QBuffInfo looks up its BuffCfg once when it
 * is built and otherwise reads its values from the wrapped BuffInfo. QShowEffectParam bundles what
 * is needed to show one visual effect, and it can be refilled with Reset and emptied with Clean so
 * one instance serves many effects.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// Every list starts null rather than empty, so readers must check for null before iterating.
    /// The element types are the received round types, not the Q wrappers below.
    /// </summary>
    public class QStartRoundData
    {
        public SkillEmitter skillEmitter = null;
        public List<SkillTarget> skillTargets = null;
        public List<BuffTarget> buffTargets = null;
        public List<DeathSummonCombaterDto> deathSummonCombaters = null;
        public List<CombaterInfo> combaterInfoList = null;
    }

    /// <summary>
    /// Plain field record of one skill cast. The two QFightActorController fields stay null unless
    /// something assigns them.
    /// </summary>
    public class QSkillEmitter
    {
        public int posSrc;
        public int posTarget;
        // 释放的技能ID;
        public int skillId;
        // 英雄类型;
        public int actorType;
        // 英雄配置ID;
        public int configId;
        // 是否神兽;
        public bool isBeast = false;
        /**攻击者怒气值*/
        public int playerAnger;
        // 技能类型(根据优先级);
        public SkillEmitPriorityType skillType;
        /**能量消耗*/
        public int energyCost;
        // 反伤伤害;
        public int bouncedDamage;

        /** 能量转换吸血 */
        public int suckedHp;

        /** 控制敌人技能（反击）*/
        public int controlEnemyBuffId;
        /** 破甲*/
        public int tolerance;
        /** 击破御魂*/
        public int toleranceBuffId;

        /**宿敌相关，增加当被攻击者miss时增加下次暴击buffid */
        public int triggerAddCritWhenMissBuffId;
        /**宿敌相关，增加免cd的buffid */
        public int triggerIgnoreCdBuffId;

        /**惺惺相惜相关，增加当被攻击者死亡发送该dto*/
        public TeammateBeKilledDto triggerTeammateBeKilledBuff;

        /** 命中后，为友军增加的能量列表 */
        public List<int> addEnergyPositonIdList;

        /**触剑:命中攻击后给自己恢复的能量*/
        public int triggerHitOtherAddEnergyValue;

        /*** 加击补刀 追加攻击次数 */
        public int addAttackCount;

        /** 充能效果,攻击回满怒 */
        public int triggerAddDamageWhenKillBuffId;
        /** 嗜血:命中后 逃跑 */
        public bool runAway;
        /** 暴怒:命中后 增加暴击次数 */
        public int addCritCount;
        /** 连爆 */
        public bool doubleCD;

        /** 技能发起者 临时调试 */
        public QFightActorController actorScr = null;
        /**技能作用目标 临时调试 */
        public QFightActorController actorTarget = null;

    }

    /// <summary>
    /// Plain field record of how one skill hit a single target. Buff-id and count fields that are
    /// never assigned hold the int default of zero.
    /// </summary>
    public class QSkillTarget
    {
        /** 技能目标位置 */
        public int position;

        /** 伤害类型 */
        public QAttackedType attackedType;

        /**实际伤害*/
        public int damage;

        /** 伤害值 */
        public int tolerance;

        public int shieldDamage;
        /** 御魂抵抗死敌 */ 
        public int resistDeadlyHitBuffId;

        /** 被御魂抵抗死敌 */
        public int resistedDeadlyHitBuffId;

        /** 普通转职技能:宿命触发增加伤害 的buffid*/
        public int triggerAddDamageAdjustBuffId;
        /** 普通转职技能:宿命触发增加伤害 增加的状态的次数 */
        public int triggerAddDamageAdjustCount;

        /**职业技能-减伤技能 不被暴击*/
        public int triggerReduceDeadlyDamageBuffId;

        /**企业技能-命中回复血量 提供的触发buffid*/
        public int triggerAddHpByDamageBuffId;
        /**企业技能-命中回复血量 提供的提供的回复血量*/
        public int triggerAddHpByDamageValue;

        /**职业技能-触剑 */
        public int triggerHitByOtherAddEnergyBuffId;
        /**职业技能-触剑 */
        public int triggerHitByOtherAddEnergyValue;

        /**被感应时杀死伙伴,保护己方后排死亡（无限极光还魂）*/
        public int protectBackBuffId;

        public int triggerEnergyToHpWhenDieBuffId;

        /// <summary>
        /// 情侣守护 特殊情况的buff
        /// </summary>
        public int coupleSaveBuffId;

        /// <summary>
        /// 击飞
        /// </summary>
        public bool triggerDeadFly;

        /** 技能目标 临时调试 */
        public QFightActorController actorController;
    }

    public class QBuffTarget
    {
        public List<QBuffInfo> buffInfos;
        public QFightActorController actorController;

        /// <summary>
        /// Each BuffInfo in buff_target.buff becomes one QBuffInfo in the same order, and all of
        /// them share actor_controller. An empty list gives an empty buffInfos, and a null buff
        /// list throws at buffs.Count.
        /// </summary>
        public QBuffTarget(BuffTarget buff_target, QFightActorController actor_controller)
        {
            actorController = actor_controller;
            List<BuffInfo> buffs = buff_target.buff;
            buffInfos = new List<QBuffInfo>();
            for(int i = 0; i < buffs.Count; i++)
            {
                buffInfos.Add(new QBuffInfo(buffs[i],actorController));
            }
        }
    }
    
    public class QBuffInfo
    {
        /// <summary>
        /// The wrapped record that every read-only property below returns its value from.
        /// </summary>
        private BuffInfo buffInfo;
        public BuffType buffType;
        public BuffCfg buffCfg;
        public QFightActorController actorController;

        public QBuffInfo(BuffInfo buff_info, QFightActorController actor_controller)
        {
            buffInfo = buff_info;
            // The config is fetched once here by buff id. If the lookup yields null, the next line
            // throws, so a QBuffInfo cannot be built for an id with no BuffCfg.
            buffCfg = CfgManager.GetConfigById<BuffCfg>(buff_info.buff_id, false);
            // The config's numeric BuffType is cast to the BuffType enum. A number with no named
            // member is kept as that raw value.
            buffType = (BuffType)buffCfg.BuffType;
            actorController = actor_controller;
        }

        public int buffId
        {
            get { return buffInfo.buff_id; }
        }

        public int hpSuck
        {
            get{ return buffInfo.mutiple_sucked_hp; }
        }

        public int hpAdd
        {
            get { return buffInfo.hp_add; }
        }

        public int hpRevive
        {
            get { return buffInfo.hp_revive; }
        }

        public int newSpeed
        {
            get { return buffInfo.new_speed; }
        }

        public int energyAdd
        {
            get { return buffInfo.energy_add; }
        }

        public bool immediatelyRemove
        {
            get { return buffInfo.immediately_remove; }
        }

        public List<int> clearCdSkillId
        {
            get { return buffInfo.clear_cd_skill_id; }
        }

        /// <summary>
        /// Returns the same list object the wrapped record holds, so changes made through it also
        /// change that record.
        /// </summary>
        public List<CombaterDto> eliteCombaterList
        {
            get { return buffInfo.elite_combater; }
        }
    }

    public class QShowEffectParam
    {
        public int Type;
        public QActorController Src;
        public QFightActorController Target;
        public SkillEffectStruct Effect;
        public QBuffInfo Buff;
        public bool useBuffTimer = false;
        public QFxManager.FxInfo fxInfo;

        /// <summary>
        /// Drops every reference, so a stored instance keeps no actor, effect, buff or fx info
        /// alive. Type and useBuffTimer keep their last values.
        /// </summary>
        public void Clean()
        {
            Src = null;
            Target = null;
            Effect = null;
            Buff = null;
            fxInfo = null;
        }

        /// <summary>
        /// Sets the effect type and its three main references and clears Buff and fxInfo, so a Buff
        /// must be assigned after Reset if one is needed. useBuffTimer is left as it was.
        /// </summary>
        public void Reset(int _type, QActorController _src, QFightActorController _target, SkillEffectStruct _effect)
        {
            Type = _type;
            Src = _src;
            Target = _target;
            Effect = _effect;
            Buff = null;
            fxInfo = null;
        }

        /// <summary>
        /// Builds a one-line debug description and prints "Null" for each missing reference. For
        /// example, type 3 with no source, target, buff or fx gives "type: 3, Src: Null, Target:
        /// Null, BuffId: Null, fxInfo: Null".
        /// </summary>
        public string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("type: " + Type + ", ");
            sb.Append("Src: " + ((Src != null) ? Src.ID.ToString() : "Null") + ", ");
            sb.Append("Target: " + ((Target != null) ? Target.PositionId.ToString() : "Null") + ", ");
            sb.Append("BuffId: " + ((Buff != null) ? Buff.buffId.ToString() : "Null") + ", ");
            sb.Append("fxInfo: " + ((fxInfo != null) ? fxInfo.fxPath : "Null"));

            return sb.ToString();
        }
    }
}
