/*
 * Declares plain data classes that derive from CfgBase and hold only public instance fields of
 * type short, int, float or string, plus one nested enum. None of them has a constructor, property
 * or method, and none refers to another, so nothing here fills, checks or links the values. Every
 * field starts at its type default (0, 0f or null) until other code assigns it. In every class the
 * fields are declared in one type order: short first, then int, then float, then string. That
 * order splits some numbered series across groups, and a short field caps its value at 32767.
 */
using System;
using UnityEngine;
namespace MELVERIX
{
    /// <summary>
    /// TaskStart and TaskEnd are independent ints with no ordering kept between them, so a pair
    /// such as 50 and 40 is stored exactly as given; any check that the start precedes the end must
    /// happen in the code that reads this record.
    /// </summary>
    public class NewFunctionRemindCfg : CfgBase
    {
        
        public int TaskStart;
        
        public int TaskEnd;
        
        public int FunctionId;
    }
    
    
    public class NoticeCfg : CfgBase
    {
        
        public short Type;
    }
    
    
    /// <summary>
    /// The four DialogN ints and four ConditionN strings share their numbers, but the two groups
    /// are declared apart because of the type ordering. A condition left unassigned is null, while
    /// a dialog left unassigned is 0.
    /// </summary>
    public class NpcCfg : CfgBase
    {
        
        public short Type;
        
        public short Model;
        
        public int Dialog1;
        
        public int Dialog2;
        
        public int Dialog3;
        
        public int Dialog4;
        
        /// <summary>
        /// A plain float with no range held here, so a value such as 1.5 or -0.2 is stored
        /// unchanged; clamping, if wanted, is up to whatever reads it.
        /// </summary>
        public float TriggerProbability;
        
        public float Scale;
        
        public string SpeechDialogue;
        
        public string Condition1;
        
        public string Condition2;
        
        public string Condition3;
        
        public string Condition4;
    }
    
    
    /// <summary>
    /// Npc and Pos are shorts, so each holds at most 32767. Anim stays null until assigned, and
    /// calling a string method on it before then throws NullReferenceException.
    /// </summary>
    public class NpcDialogueCfg : CfgBase
    {
        
        public short Npc;
        
        public short Pos;
        
        public string Anim;
    }
    
    
    public class PetDescCfg : CfgBase
    {
        
        public string Sound;
    }
    
    
    public class ProfessionRoleInfoCfg : CfgBase
    {
        
        /// <summary>
        /// Sound is an int in this class but a string in PetDescCfg and BeastCfg, so code that
        /// handles Sound across these records cannot treat the fields alike.
        /// </summary>
        public int Sound;
        
        public string CreateEquip;
        
        public string ShowAction;
        
        public string FxShowPos0;
        
        public string ResultAction;
        
        public string SkillDesc;
        
        public string Skill01Action;
        
        public string Skill01Effect;
        
        public string Skill02Action;
        
        public string Skill02Effect;
        
        public string RechargeWeapon;
        
        public string RechargeFx;
    }
    
    
    /// <summary>
    /// Six short settings are followed by the two string fields DisNormal and DisCutscene. Nothing
    /// here parses those strings, so any structure inside them is up to the reader code.
    /// </summary>
    public class QualityCfg : CfgBase
    {
        
        public short MaxModel;
        
        public short MaxAuxpet;
        
        public short MaxWing;
        
        public short FxLevel;
        
        public short Blur;
        
        public short Hightlight;
        
        public string DisNormal;
        
        public string DisCutscene;
    }
    
    
    /// <summary>
    /// Type is a short and Para an int, so Para can hold values such as 100000 that Type cannot;
    /// Icon is null until assigned.
    /// </summary>
    public class ShortcutCfg : CfgBase
    {
        
        public short Type;
        
        public int Para;
        
        public string Icon;
    }
    
    
    public class SkillToolCfg : CfgBase
    {
        
        public int RoleId;
        
        public int RoleType;
        
        public int InitHp;
    }
    
    
    public class SoundCfg : CfgBase
    {
        
        public short SpeedUp;
        
        /// <summary>
        /// Volume is a float with no bound kept here, so 0f is both the unassigned default and a
        /// value that can be set deliberately.
        /// </summary>
        public float Volume;
        
        public string Filename;
    }
    
    
    public class StrengthenCfg : CfgBase
    {
        
        public int Group;
        
        public int Star;
        
        public int ShortCut;
    }
    
    
    public class TagCfg : CfgBase
    {
    }
    
    
    /// <summary>
    /// Each of the three stars has a Progress, Reward and RewardNum int, matched only by the number
    /// in the name. PreAchievement is a short, so it tops out at 32767 while the progress values
    /// reach 2147483647.
    /// </summary>
    public class AchievementCfg : CfgBase
    {
        
        public short PreAchievement;
        
        public int Star1Progress;
        
        public int Star2Progress;
        
        public int Star3Progress;
        
        public int Star1Reward;
        
        public int Star1RewardNum;
        
        public int Star2Reward;
        
        public int Star2RewardNum;
        
        public int Star3Reward;
        
        public int Star3RewardNum;
    }
    
    
    /// <summary>
    /// RequiredLvl and ChooseLv are shorts, and Combat and Droppack are strings that nothing in
    /// this class parses.
    /// </summary>
    public class ActivityDetailCfg : CfgBase
    {
        
        public short RequiredLvl;
        
        public short ChooseLv;
        
        public string Combat;
        
        public string Droppack;
    }
    
    
    public class ActivityRareMonsterCfg : CfgBase
    {
        
        public int Group;
        
        public string OpenTime;
    }
    
    
    public class AdvancePvpGuildRewardCfg : CfgBase
    {
        
        public int Reward;
    }
    
    
    /// <summary>
    /// InitRank and EndRank are shorts with no relation kept between them, so a band such as 10 to
    /// 1 stores as is, and neither end can pass 32767.
    /// </summary>
    public class AdvancePvpRankCfg : CfgBase
    {
        
        public short RankType;
        
        public short InitRank;
        
        public short EndRank;
        
        public short Reward;
    }
    
    
    /// <summary>
    /// All three fields are shorts, so a TaskScore of 40000 cannot be represented.
    /// </summary>
    public class AdvancePvpTaskCfg : CfgBase
    {
        
        public short TaskType;
        
        public short TaskPara;
        
        public short TaskScore;
    }
    
    
    public class AutoGainExpCfg : CfgBase
    {
        
        public int MapId;
        
        public int Frequency;
        
        public int ShowType;
    }
    
    
    /// <summary>
    /// SoldGold is a short here, while FashionPriceCfg.SoldGold is an int, so a value of 50000 fits
    /// only in the latter. Position, Effect, LastTime and ResultUi are strings left null until set.
    /// </summary>
    public class AuxiliaryPetCfg : CfgBase
    {
        
        public short Quality;
        
        public short Model;
        
        public short SoldGold;
        
        public short EquipLvl;
        
        public short TimeType;
        
        public short DiamondType;
        
        public int Icon;
        
        public int GroupId;
        
        public int CharmCost;
        
        public int DiamondCost;
        
        public float Scale;
        
        public string Position;
        
        public string Effect;
        
        public string LastTime;
        
        public string ResultUi;
    }
    
    
    public class BackUserRewardCfg : CfgBase
    {
        
        public int CreditCost;
        
        public string Reward;
    }
    
    
    /// <summary>
    /// Every limit and cost here is an int except MaxTime, which is a string, so it starts as null
    /// rather than 0 and needs string handling.
    /// </summary>
    public class BackUserShopCfg : CfgBase
    {
        
        public int ItemId;
        
        public int ItemNum;
        
        public int CurrencyType;
        
        public int CurrencyCost;
        
        public int BuyLimit;
        
        public int OpenLevel;
        
        public string MaxTime;
    }
    
    
    /// <summary>
    /// Model, PlayerLevel, BeastLevel and ItemNum are shorts, while ItemId and SkillId are ints;
    /// the Sound field is a string here, unlike the int Sound in ProfessionRoleInfoCfg.
    /// </summary>
    public class BeastCfg : CfgBase
    {
        
        public short Model;
        
        public short PlayerLevel;
        
        public short BeastLevel;
        
        public short ItemNum;
        
        public int ItemId;
        
        public int SkillId;
        
        public float Scale;
        
        public string SkillName;
        
        public string Sound;
    }
    
    
    /// <summary>
    /// AttackRate is a float in this class, so fractional values such as 1.25 are kept.
    /// </summary>
    public class BeastMoodCfg : CfgBase
    {
        
        public int RequiredMood;
        
        public int LoseMood;
        
        public float AttackRate;
    }
    
    
    public class BeastSoulCfg : CfgBase
    {
        
        public short NextLevelSoul;
        
        public short ItemNum;
        
        /// <summary>
        /// AttackRate and DefenceRate are shorts here, unlike the float AttackRate in BeastMoodCfg,
        /// so a value such as 1.25 has no place in this class; whole numbers only.
        /// </summary>
        public short AttackRate;
        
        public short DefenceRate;
        
        public int ItemId;
        
        /// <summary>
        /// CureRate is the only float in this class, which differs in type from the short
        /// AttackRate and DefenceRate above.
        /// </summary>
        public float CureRate;
    }
    
    
    public class BuyGoldCfg : CfgBase
    {
        
        public int Gold;
        
        public int NeedMoney;
    }
    
    
    public class CampFireCfg : CfgBase
    {
        
        public int CurrencyType;
        
        public int CurrencyNum;
        
        public int FireExp;
    }
    
    
    /// <summary>
    /// Three reward slots are each spread over a short ChapterRewardN, a short RewardNType and an
    /// int DroppackN, tied only by their number, so the int group sits apart in the declarations.
    /// </summary>
    public class ChapterCfg : CfgBase
    {
        
        public short MaxLevel;
        
        public short MaxHardLevel;
        
        public short ChapterReward1;
        
        public short Reward1Type;
        
        public short ChapterReward2;
        
        public short Reward2Type;
        
        public short ChapterReward3;
        
        public short Reward3Type;
        
        public int Droppack1;
        
        public int Droppack2;
        
        public int Droppack3;
    }
    
    
    public class ChapterLevelCfg : CfgBase
    {
        
        /// <summary>
        /// IsHard is a short rather than a bool, so it can hold any value from -32768 to 32767; the
        /// reading code decides which values count as set.
        /// </summary>
        public short IsHard;
        
        public short Difficulty;
        
        public short DailyLimit;
        
        public short SpiritCost;
        
        public short ModelId;
        
        public int BasicExp;
        
        public int FightForce;
        
        public float ModelScale;
        
        /// <summary>
        /// The three ItemIcon strings are null until assigned, unlike the short and int fields
        /// above, which read as 0.
        /// </summary>
        public string ItemIcon1;
        
        public string ItemIcon2;
        
        public string ItemIcon3;
    }
    
    
    /// <summary>
    /// Five slots each pair a short ItemNumN count with a string ItemIdN, matched by number; an
    /// unused slot reads as count 0 and id null.
    /// </summary>
    public class ChapterLevelDroppackCfg : CfgBase
    {
        
        public short ItemNum1;
        
        public short ItemNum2;
        
        public short ItemNum3;
        
        public short ItemNum4;
        
        public short ItemNum5;
        
        public string ItemId1;
        
        public string ItemId2;
        
        public string ItemId3;
        
        public string ItemId4;
        
        public string ItemId5;
    }
    
    
    public class CityruinsCfg : CfgBase
    {
        
        public short AccessKeyNum;
        
        /// <summary>
        /// IsPvp is a short, not a bool, so values other than 0 and 1 can be stored.
        /// </summary>
        public short IsPvp;
        
        public int Map;
        
        public int PositionToFormerStory;
        
        public int PositionToNextStory;
    }
    
    
    public class CityruinsMonsterCfg : CfgBase
    {
        
        public int Type;
        
        public int MonsterId;
        
        public int KeyNum;
    }
    
    
    /// <summary>
    /// RequiredTaskType is a short but TaskId is a string, so the two task-related fields need
    /// different handling; RefreshLocations is a string that nothing in this class parses.
    /// </summary>
    public class CollectionNpcCfg : CfgBase
    {
        
        public short MapId;
        
        public short RequiredLvl;
        
        public short RequiredTaskType;
        
        public short CollectionTime;
        
        public int NpcId;
        
        public string RefreshLocations;
        
        public string TaskId;
    }
    
    
    public class CombatItemCfg : CfgBase
    {
        
        public short Icon;
        
        public short Quality;
        
        public short Price;
        
        public int Type;
        
        public string GainWay;
    }
    
    
    public class CombatTimeLimitCfg : CfgBase
    {
        
        public string AvailableCombatitem;
    }
    
    
    public class CreditShopCfg : CfgBase
    {
        
        public short Group;
        
        public int CurrencyNum;
    }
    
    
    /// <summary>
    /// Reward1Id is a string, unlike the int Reward2Id and Reward3Id, so it starts as null rather
    /// than 0 and is declared last because of the type ordering.
    /// </summary>
    public class CumulativeLoginCfg : CfgBase
    {
        
        public int Reward1Num;
        
        public int Reward2Id;
        
        public int Reward2Num;
        
        public int Reward3Id;
        
        public int Reward3Num;
        
        public string Reward1Id;
    }
    
    
    /// <summary>
    /// Three id and count pairs, all ints, matched by the trailing number.
    /// </summary>
    public class DailyChallengeCfg : CfgBase
    {
        
        public int RewardId1;
        
        public int RewardNum1;
        
        public int RewardId2;
        
        public int RewardNum2;
        
        public int RewardId3;
        
        public int RewardNum3;
    }
    
    
    /// <summary>
    /// RequireProgress, Shortcut and DecideType are shorts capped at 32767, while the reward ids,
    /// counts, DecidePara and BackCredits are ints.
    /// </summary>
    public class DailyTaskCfg : CfgBase
    {
        
        public short RequireProgress;
        
        public short Shortcut;
        
        public short DecideType;
        
        public int Reward1;
        
        public int Reward1Num;
        
        public int Reward2;
        
        public int Reward2Num;
        
        public int DecidePara;
        
        public int BackCredits;
        
        public string IconName;
    }
    
    
    public class EquipmentEnhanceLevelCfg : CfgBase
    {
        
        public short Progress;
        
        public int CostGold;
        
        public int CostEssence;
    }
    
    
    /// <summary>
    /// The even-numbered values are shorts and the odd-numbered ones ints, so Value2 caps at 32767
    /// while Value1 reaches 2147483647, and the series is not declared in numeric order.
    /// </summary>
    public class EquipmentEnhancePropertyCfg : CfgBase
    {
        
        public short Value2;
        
        public short Value4;
        
        public short Value6;
        
        public short Value8;
        
        public short Value10;
        
        public short Value12;
        
        public int Value1;
        
        public int Value3;
        
        public int Value5;
        
        public int Value7;
        
        public int Value9;
        
        public int Value11;
    }
    
    
    /// <summary>
    /// MaterialNum2 is an int, while MaterialNum1, 3 and 4 are shorts capped at 32767. All four
    /// MaterialIdN fields are ints.
    /// </summary>
    public class EquipmentLevelUpCfg : CfgBase
    {
        
        public short MaterialNum1;
        
        public short MaterialNum3;
        
        public short MaterialNum4;
        
        public int MaterialId1;
        
        public int MaterialId2;
        
        public int MaterialNum2;
        
        public int MaterialId3;
        
        public int MaterialId4;
        
        public int GoldCost;
        
        public int ExchangeItemId;
    }
    
    
    /// <summary>
    /// EquipType and the seven numbered PropertyTypeN fields are all shorts.
    /// </summary>
    public class EquipmentRefinePropertyCfg : CfgBase
    {
        
        public short EquipType;
        
        public short PropertyType1;
        
        public short PropertyType2;
        
        public short PropertyType3;
        
        public short PropertyType4;
        
        public short PropertyType5;
        
        public short PropertyType6;
        
        public short PropertyType7;
    }
    
    
    public class EquipmentRefineValueCfg : CfgBase
    {
        
        public short PropertyType;
        
        public short PropertyQuality;
    }
    
    
    public class EquipmentTotalStarCfg : CfgBase
    {
    }
    
    
    public class EternalTowerCfg : CfgBase
    {
        
        /// <summary>
        /// IsBoss is a short, not a bool; the reward and monster fields below are strings left null
        /// until set.
        /// </summary>
        public short IsBoss;
        
        public string TimeLimitReward;
        
        public string Reward1;
        
        public string Reward2;
        
        public string Reward3;
        
        public string ShowMonster;
        
        public string DescribeMonster;
    }
    
    
    /// <summary>
    /// Next and RequireLevel are ints, and the eight asset fields are strings that stay null until
    /// assigned.
    /// </summary>
    public class EternalTowerResourceCfg : CfgBase
    {
        
        public int Next;
        
        public int RequireLevel;
        
        public string TowerTop;
        
        public string TowerMiddle;
        
        public string TowerBase;
        
        public string Background;
        
        public string GateOpen;
        
        public string GateClose;
        
        public string BossgateOpen;
        
        public string BossgateClose;
    }
    
    
    /// <summary>
    /// StartLv and EndLv are ints with no ordering kept between them. CostItem and GetItem are
    /// strings that nothing in this class parses.
    /// </summary>
    public class ExchangeCfg : CfgBase
    {
        
        public int Group;
        
        public int StartLv;
        
        public int EndLv;
        
        public int LimitType;
        
        public int LimitNum;
        
        public int Serial;
        
        public int Confirm;
        
        public string CostItem;
        
        public string GetItem;
    }
    
    
    /// <summary>
    /// TotalLimit and EachLimit are separate ints; nothing here keeps EachLimit at or below
    /// TotalLimit.
    /// </summary>
    public class FallenWelfareCfg : CfgBase
    {
        
        public int NpcId;
        
        public int MapId;
        
        public int TotalLimit;
        
        public int EachLimit;
        
        public string PositionRange;
        
        public string OpenFx;
    }
    
    
    /// <summary>
    /// ItemId and ItemId1 to ItemId3 are four ints declared side by side, all 0 until assigned.
    /// </summary>
    public class FashionCfg : CfgBase
    {
        
        public short LevelLimit;
        
        public short Professional;
        
        public short SortId;
        
        public short FashionType;
        
        public short Title;
        
        public short ShowType;
        
        public int ItemId;
        
        public int ItemId1;
        
        public int ItemId2;
        
        public int ItemId3;
        
        public int RequireVipLv;
    }
    
    
    /// <summary>
    /// GroupId, TimeType and DiamondType are shorts, and CharmCost, DiamondCost and SoldGold are
    /// ints; LastTime is a string.
    /// </summary>
    public class FashionPriceCfg : CfgBase
    {
        
        public short GroupId;
        
        public short TimeType;
        
        public short DiamondType;
        
        public int CharmCost;
        
        public int DiamondCost;
        
        public int SoldGold;
        
        public string LastTime;
    }
    
    
    /// <summary>
    /// MainProperty and MainPropertyValue are shorts, so the value tops out at 32767, while
    /// Penetration is the only float and GainWay the only string.
    /// </summary>
    public class GemCfg : CfgBase
    {
        
        public short Icon;
        
        public short Quality;
        
        public short MainProperty;
        
        public short MainPropertyValue;
        
        public short ShowGainWay;
        
        public int Type;
        
        public int GemLv;
        
        public int SplitId;
        
        public int SplitNum;
        
        public int ComposeId;
        
        public int ComposeNum;
        
        public int ComposeExp;
        
        public int ComposeCarveCount;
        
        public int SellGold;
        
        public float Penetration;
        
        public string GainWay;
    }
    
    
    public class GrowUpPlanCfg : CfgBase
    {
        
        public int RequireLevel;
        
        public string Reward;
        
        public string RewardFashion;
    }
    
    
    public class GuildBlessingCfg : CfgBase
    {
        
        /// <summary>
        /// CurrencyType is a short here but an int in BackUserShopCfg, CampFireCfg and MarryCfg, so
        /// values taken from those classes need a narrowing cast to be stored here.
        /// </summary>
        public short CurrencyType;
        
        public int CurrencyCount;
        
        public int ContributionReward;
        
        public int GuildGoldReward;
    }
    
    
    public class GuildDonationCfg : CfgBase
    {
        
        public short ItemNum;
        
        public short ContributionReward;
        
        public short BuildDegreeReward;
    }
    
    
    public class GuildLevelCfg : CfgBase
    {
        
        public short MemberLimit;
        
        public short TraineeLimit;
        
        public short ScienceLimit;
        
        public int LvlUpRequiredBuildDegree;
        
        public int ServiceCharge;
    }
    
    
    /// <summary>
    /// Five permission fields are shorts and three (MakeFormal, ChangePosition, KickOut) are
    /// strings, so the permissions are not all read the same way.
    /// </summary>
    public class GuildPermissionCfg : CfgBase
    {
        
        public short Invite;
        
        public short Approve;
        
        public short GuildLvlUp;
        
        public short ScienceLvlUp;
        
        public short ChangeManifesto;
        
        public string MakeFormal;
        
        public string ChangePosition;
        
        public string KickOut;
    }
    
    
    public class GuildScienceCfg : CfgBase
    {
        
        public short Level;
        
        public short AddPropertyValue;
        
        public int SpendGuildGold;
        
        public int SpendContribution;
    }
    
    
    public class GuildShopCfg : CfgBase
    {
        
        public short RequireGuildLvl;
        
        public short DailyBuyCountLimit;
        
        public int ItemId;
        
        public int SpendContribution;
        
        public int BuyerLvLimit;
        
        public string ShowInAdvance;
    }
    
    
    /// <summary>
    /// Para1 is a string while Para2 is an int, so the two parameters differ in type; GulidTaskDesc
    /// is a short.
    /// </summary>
    public class GuildTaskCfg : CfgBase
    {
        
        public short Type;
        
        public short GulidTaskDesc;
        
        public int Para2;
        
        public string Para1;
        
        public string NpcPosition;
        
        public string Reward1;
        
        public string Reward2;
    }
    
    
    /// <summary>
    /// ComboGoal is a short, while Difficulty and Reward are ints.
    /// </summary>
    public class GuildTaskComboRewardCfg : CfgBase
    {
        
        public short ComboGoal;
        
        public int Difficulty;
        
        public int Reward;
    }
    
    
    public class GuildTaskRefreshCfg : CfgBase
    {
        
        public int NeedGold;
    }
    
    
    public class GuildTaskStarCfg : CfgBase
    {
        
        /// <summary>
        /// Multiple1 and Multiple2 are ints, so they carry whole numbers only; StarReward is a
        /// string.
        /// </summary>
        public int Multiple1;
        
        public int Multiple2;
        
        public string StarReward;
    }
    
    
    public class GuildTaskStarQuickDownCfg : CfgBase
    {
        
        public int QuickDownCost;
        
        public int RisingStarCost;
    }
    
    
    public class HuntLibCfg : CfgBase
    {
        
        public short MapId;
        
        public short TargetId;
        
        public int MapPosition;
        
        public int NpcId;
    }
    
    
    /// <summary>
    /// RewardCredits is a short capped at 32767, while StartRank is an int.
    /// </summary>
    public class LadderCreditsCfg : CfgBase
    {
        
        public short RewardCredits;
        
        public int StartRank;
    }
    
    
    /// <summary>
    /// The pet skill numbering jumps from PetSkillXp4 to PetSkillXp11; no fields for 5 through 10
    /// are declared here, and all nine fields are ints.
    /// </summary>
    public class LevelXpCfg : CfgBase
    {
        
        public int PlayerXp;
        
        public int PetSkillXp1;
        
        public int PetSkillXp2;
        
        public int PetSkillXp3;
        
        public int PetSkillXp4;
        
        public int PetSkillXp11;
        
        public int PetSkillXp12;
        
        public int PetSkillXp13;
        
        public int PetSkillXp14;
    }
    
    
    /// <summary>
    /// RewardNum3 and RewardNum6 are ints while RewardNum, RewardNum2, RewardNum4 and RewardNum5
    /// are shorts, so the counts are split by type. The first reward pair has no number suffix, and
    /// the RewardId fields are all strings.
    /// </summary>
    public class LvUpActiveCfg : CfgBase
    {
        
        public short GroupId;
        
        public short NeedLv;
        
        public short RewardNum;
        
        public short RewardNum2;
        
        public short RewardNum4;
        
        public short RewardNum5;
        
        public short PictureWord;
        
        public short Model;
        
        public short InitDegree;
        
        public short Interval;
        
        public int RewardNum3;
        
        public int RewardNum6;
        
        public int BagIcon;
        
        public float Scale;
        
        public string RewardId;
        
        public string RewardId2;
        
        public string RewardId3;
        
        public string RewardId4;
        
        public string RewardId5;
        
        public string RewardId6;
        
        public string Idle;
        
        public string IdleFx;
    }
    
    
    /// <summary>
    /// Eight EssenceCostN and SucceedRateN short pairs share their numbers. PaidPropValue is a
    /// short while FreePropValue is a float, so only the free value can carry a fraction.
    /// </summary>
    public class MagicLoopCfg : CfgBase
    {
        
        public short NodeType;
        
        public short PaidPropType;
        
        public short PaidPropValue;
        
        public short FreePropType;
        
        public short EssenceCost1;
        
        public short SucceedRate1;
        
        public short EssenceCost2;
        
        public short SucceedRate2;
        
        public short EssenceCost3;
        
        public short SucceedRate3;
        
        public short EssenceCost4;
        
        public short SucceedRate4;
        
        public short EssenceCost5;
        
        public short SucceedRate5;
        
        public short EssenceCost6;
        
        public short SucceedRate6;
        
        public short EssenceCost7;
        
        public short SucceedRate7;
        
        public short EssenceCost8;
        
        public short SucceedRate8;
        
        public float FreePropValue;
    }
    
    
    /// <summary>
    /// Num1 is an int while Num2 to Num5 are shorts, so only the first count can exceed 32767. All
    /// five ItemN fields are ints.
    /// </summary>
    public class MailCfg : CfgBase
    {
        
        public short Num2;
        
        public short Num3;
        
        public short Num4;
        
        public short Num5;
        
        public int Item1;
        
        public int Num1;
        
        public int Item2;
        
        public int Item3;
        
        public int Item4;
        
        public int Item5;
    }
    
    
    /// <summary>
    /// Three parallel groups appear: unprefixed fields, H-prefixed fields and Demon-prefixed
    /// fields. DemonModle and DemonIcon are ints while Model and Icon are shorts, and HCombatId is
    /// a string.
    /// </summary>
    public class MapGuardianCfg : CfgBase
    {
        
        public short Icon;
        
        public short Model;
        
        public short Background;
        
        public short DailyEssenceReward;
        
        public short OpenLv;
        
        public short RequiredMap;
        
        public int NpcId;
        
        public int NpcPosition;
        
        public int CombatEffectiveness;
        
        public int HCombatEffectiveness;
        
        public int DemonModle;
        
        public int DemonIcon;
        
        public int DemonEssenceReward;
        
        public int DemonCombatEffectiveness;
        
        public int DemonOpenLevel;
        
        /// <summary>
        /// Scale, YOffset1 and YOffset2 are the only floats in this class.
        /// </summary>
        public float Scale;
        
        public float YOffset1;
        
        public float YOffset2;
        
        public string DropDisplay1;
        
        public string DropDisplay2;
        
        public string DropDisplay3;
        
        public string HCombatId;
        
        public string HDropDisplay1;
        
        public string HDropDisplay2;
        
        public string HDropDisplay3;
        
        public string DemonReward1;
        
        public string DemonReward2;
        
        public string DemonReward3;
    }
    
    
    public class MarketItemCfg : CfgBase
    {
        
        public short Group;
        
        public short Type;
        
        public int DailyLimit;
    }
    
    
    public class MarryCfg : CfgBase
    {
        
        public int CurrencyType;
        
        public int Price;
        
        public int SubscribeNotice;
        
        public int InvitationId;
        
        public int InvitationNum;
        
        public string RingId;
        
        public string FashionId1;
        
        public string FashionId2;
        
        public string Title;
        
        public string TitleItem;
    }
    
    
    public class MarryGiftCfg : CfgBase
    {
        
        public int Icon;
        
        public int CostType;
        
        public int Price;
        
        public string RewardForNewlyweds;
    }
    
    
    /// <summary>
    /// Para1, Para4 and Para5 are ints and Para3 is a string; no Para2 is declared in this class.
    /// </summary>
    public class MaterialCfg : CfgBase
    {
        
        public short ItemType;
        
        public short Quality;
        
        public short QualityIcon;
        
        public short Icon;
        
        public short RequiredPlayerLevel;
        
        public short SoldType;
        
        public short Price;
        
        public short BagSorting;
        
        public short ShowGainWay;
        
        public int Para1;
        
        public int Para4;
        
        public int Para5;
        
        public string Para3;
        
        public string GainWay;
    }
    
    
    /// <summary>
    /// All four fields are strings, so every value starts as null and nothing here parses them.
    /// </summary>
    public class MiscCfg : CfgBase
    {
        
        public string Para1;
        
        public string Para2;
        
        public string Para3;
        
        public string ClientPara1;
    }
    
    
    /// <summary>
    /// StartTime and EndTime are strings; nothing in this class parses or compares them.
    /// </summary>
    public class MonsterNianCfg : CfgBase
    {
        
        public short Map;
        
        public short Location;
        
        public string StartTime;
        
        public string EndTime;
        
        public string Reward;
    }
    
    
    public class MonthlyCardCfg : CfgBase
    {
        
        public int Group;
        
        public int Icon;
        
        public string DailyItem;
        
        public string Para;
    }
    
    
    public class MysteryShopItemCfg : CfgBase
    {
        
        public short CurrencyType;
        
        public int ItemId;
        
        public int ItemNum;
        
        public int Price;
    }
    
    
    /// <summary>
    /// TaskLowerRange and TaskHigherRange are ints with no ordering kept between them, and
    /// TriggerStartValue and TriggerEndValue are strings that nothing here parses.
    /// </summary>
    public class NewbieGuideCfg : CfgBase
    {
        
        public short TriggerStartType;
        
        public short TriggerEndType;
        
        public short GuideId;
        
        public short CompleteType;
        
        public short Steps;
        
        public int TaskLowerRange;
        
        public int TaskHigherRange;
        
        public string TriggerStartValue;
        
        public string TriggerEndValue;
    }
    
    
    /// <summary>
    /// SkillLevel and Icon are shorts, EffectId and ForceIndexValue ints, and ForceIndexRatio the
    /// only float.
    /// </summary>
    public class PassiveSkillCfg : CfgBase
    {
        
        public short SkillLevel;
        
        public short Icon;
        
        public int EffectId;
        
        public int ForceIndexValue;
        
        public float ForceIndexRatio;
    }
    
    
    public class PersonalZoneSkinCfg : CfgBase
    {
        
        public int RequirePopularity;
        
        public string Icon;
        
        public string ZoneSkin;
    }
    
    
    /// <summary>
    /// The four base stats are ints and their Deviation counterparts shorts, so a deviation cannot
    /// exceed 32767 even when the stat does. The rate-like values from Hit to Scale are floats.
    /// </summary>
    public class PetCfg : CfgBase
    {
        
        public short Icon;
        
        public short Quality;
        
        public short Type;
        
        public short Evolvable;
        
        public short QualificationList;
        
        public short BasicQualification;
        
        public short Model;
        
        public short Variety;
        
        public short PriceLimit;
        
        public short AttackDeviation;
        
        public short DefenseDeviation;
        
        public short HpDeviation;
        
        public short SpeedDeviation;
        
        public short PetDescId;
        
        public int Attack;
        
        public int Defense;
        
        public int Hp;
        
        public int Speed;
        
        public int AutoSkill;
        
        public int ImmediateSkill1;
        
        public int ImmediateSkill2;
        
        public int PassiveSkill;
        
        public int PassiveSkill2;
        
        public float Hit;
        
        public float Dodge;
        
        public float Critical;
        
        public float Toughness;
        
        public float CriticalDamage;
        
        public float Parry;
        
        public float Wreck;
        
        public float Scale;
        
        public string Locate;
    }
    
    
    public class PetDepositCfg : CfgBase
    {
        
        public int CostNum;
    }
    
    
    public class PetFeatureCfg : CfgBase
    {
        
        public short Quality;
        
        public int PassiveSkillId;
    }
    
    
    /// <summary>
    /// All six fields are floats, so each defaults to 0f until assigned.
    /// </summary>
    public class PetGuardianCfg : CfgBase
    {
        
        public float PlayerAttackImprove;
        
        public float PlayerDefenseImprove;
        
        public float PlayerHpImprove;
        
        public float PetAttackImprove;
        
        public float PetDefenseImprove;
        
        public float PetHpImprove;
    }
    
    
    /// <summary>
    /// The cost and count pairs cross types: ItemCost1 is a short with an int ItemNum1, while
    /// ItemCost2 is an int with a short ItemNum2. MinPetId and MaxPetId, and PetCostMinId and
    /// PetCostMaxId, are int pairs with no ordering kept.
    /// </summary>
    public class PetPromotionCfg : CfgBase
    {
        
        public short QualificationLvl;
        
        public short MaxQualification;
        
        public short ItemCost1;
        
        public short ItemNum2;
        
        public short RequirePlayerLvl;
        
        public int MinPetId;
        
        public int MaxPetId;
        
        public int ItemNum1;
        
        public int ItemCost2;
        
        public int PetCostMinId;
        
        public int PetCostMaxId;
        
        public int ChallengeId;
    }
    
    
    public class PetQualificationLevelCfg : CfgBase
    {
        
        public int PromotionCost;
    }
    
    
    public class PetQualificationLibCfg : CfgBase
    {
        
        public string Desc;
    }
    
    
    /// <summary>
    /// Three properties are spread over a short PropertyTypeN, an int InitPropertyN and a float
    /// PropertyNGrowth, matched only by the number.
    /// </summary>
    public class PetSpiritCfg : CfgBase
    {
        
        public short Icon;
        
        public short Quality;
        
        public short QualityIcon;
        
        public short RequireQualityLvl;
        
        public short MaxPotential;
        
        public short PropertyType1;
        
        public short PropertyType2;
        
        public short PropertyType3;
        
        public short PreferPetType;
        
        public short Price;
        
        public short PriceLimit;
        
        public short PetSpiritDesc;
        
        public short AuctionLimit;
        
        public int InitProperty1;
        
        public int InitProperty2;
        
        public int InitProperty3;
        
        public float Property1Growth;
        
        public float Property2Growth;
        
        public float Property3Growth;
    }
    
    
    /// <summary>
    /// TargetPara1, TargetPara2 and Shortcut are shorts; the three reward id and count pairs are
    /// ints.
    /// </summary>
    public class PetTargetCfg : CfgBase
    {
        
        public short TargetPara1;
        
        public short TargetPara2;
        
        public short Shortcut;
        
        public int RewardId1;
        
        public int RewardNum1;
        
        public int RewardId2;
        
        public int RewardNum2;
        
        public int RewardId3;
        
        public int RewardNum3;
    }
    
    
    public class PierceLvUpCfg : CfgBase
    {
        
        public int PierceXp;
        
        public float ForcePara;
    }
    
    
    /// <summary>
    /// MinPetId and MaxPetId are ints with no ordering kept, and the nine string fields are null
    /// until assigned.
    /// </summary>
    public class PokedexCfg : CfgBase
    {
        
        public short Type;
        
        public int MinPetId;
        
        public int MaxPetId;
        
        public int Icon;
        
        public int Explain;
        
        public string Feature;
        
        public string StarType;
        
        public string StarValue;
        
        public string OldFeature;
        
        public string NewFeature;
        
        public string Fashions;
        
        public string ModelCoefficient;
        
        public string ModelXy;
        
        public string Playaction;
    }
    
    
    public class PokedexRisingStarCfg : CfgBase
    {
        
        public int PetCost;
        
        public int GoldCost;
        
        public int Item1Id;
        
        public int Item1Num;
    }
    
    
    /// <summary>
    /// All nine fields are shorts, so no count or price here can go above 32767.
    /// </summary>
    public class QuickBuyCfg : CfgBase
    {
        
        public short PhysicalPowerNum;
        
        public short PhysicalPowerPrice;
        
        public short NormalLevelNum;
        
        public short NormalLevelPrice;
        
        public short HardLevelNum;
        
        public short HardLevelPrice;
        
        public short GuardKey;
        
        public short TokenPrice;
        
        public short TokenNum;
    }
    
    
    /// <summary>
    /// The four quality counts are ints, each 0 until assigned.
    /// </summary>
    public class QuickPromotionCfg : CfgBase
    {
        
        public int QualityANum;
        
        public int QualityBNum;
        
        public int QualityCNum;
        
        public int QualityDNum;
    }
    
    
    /// <summary>
    /// Dialogue is a short, while MonsterDescId, PositionId and LevelLimit are ints.
    /// </summary>
    public class RareMonsterCfg : CfgBase
    {
        
        public short Dialogue;
        
        public int MonsterDescId;
        
        public int PositionId;
        
        public int LevelLimit;
    }
    
    
    public class RareMonsterTimeCfg : CfgBase
    {
        
        public short RefreshTime;
        
        public int StartId;
        
        public int Group;
    }
    
    
    /// <summary>
    /// Money and diamond amounts are ints, while Percent, ProductId, CurrencyCode and Symbol are
    /// strings, so Percent carries text rather than a number.
    /// </summary>
    public class RechargeCfg : CfgBase
    {
        
        public int ChargeType;
        
        public int LastType;
        
        public int ChargeMoney;
        
        public int BasicDiamond;
        
        public int ExtraDiamond;
        
        public int FirstChargeDiamond;
        
        public string Icon;
        
        public string ProductId;
        
        public string Percent;
        
        public string CurrencyCode;
        
        public string Symbol;
    }
    
    
    /// <summary>
    /// Start and Finish are strings; nothing in this class parses or orders them.
    /// </summary>
    public class RechargeActivityCfg : CfgBase
    {
        
        public int ActivityType;
        
        public int Group;
        
        public int Weight;
        
        public int Title;
        
        public string Icon;
        
        public string Start;
        
        public string Finish;
    }
    
    
    /// <summary>
    /// NeedMoney is an int, while Reward1 and Reward2 are strings.
    /// </summary>
    public class RechargeConsumeCfg : CfgBase
    {
        
        public int Group;
        
        public int NeedMoney;
        
        public string Reward1;
        
        public string Reward2;
    }
    
    
    public class RechargeRewardCfg : CfgBase
    {
        
        public int Group;
        
        public int NeedMoney;
    }
    
    
    /// <summary>
    /// The nested enum and the int Type field are separate; Type is not declared as RedPacketType,
    /// so reading it as the enum takes a cast.
    /// </summary>
    public class RedPacketCfg : CfgBase
    {
        /// <summary>
        /// The only named member has the value 1, so default(RedPacketType), which is 0, matches no
        /// named member.
        /// </summary>
        public enum RedPacketType
        {
            GUILD = 1,
        }

        
        public short Icon;
        
        /// <summary>
        /// An int rather than the nested enum, so a comparison takes a cast: Type ==
        /// (int)RedPacketType.GUILD is true when Type is 1.
        /// </summary>
        public int Type;
        
        /// <summary>
        /// MinUnit and MaxUnit are ints with no ordering kept between them.
        /// </summary>
        public int MinUnit;
        
        public int MaxUnit;
        
        public int InitGlamour;
    }
    
    
    public class RelationScoreCfg : CfgBase
    {
        
        public int Level;
        
        public int NeedScore;
    }
    
    
    /// <summary>
    /// StageType and Shortcut are shorts; the target type, both target parameters and the three
    /// reward pairs are ints.
    /// </summary>
    public class SevenTargetCfg : CfgBase
    {
        
        public short StageType;
        
        public short Shortcut;
        
        public int TargetType;
        
        public int TargetPara1;
        
        public int TargetPara2;
        
        public int RewardId1;
        
        public int RewardNum1;
        
        public int RewardId2;
        
        public int RewardNum2;
        
        public int RewardId3;
        
        public int RewardNum3;
    }
    
    
    /// <summary>
    /// LoadMax and LevelLimit are shorts, while LevelupExp, AttributeNum and LevelupPrice are ints.
    /// </summary>
    public class SignetLevelUpCfg : CfgBase
    {
        
        public short LoadMax;
        
        public short LevelLimit;
        
        public int LevelupExp;
        
        public int AttributeNum;
        
        public int LevelupPrice;
    }
    
    
    /// <summary>
    /// Exp is the only int; the eight other fields are shorts, including Binding, which is a short
    /// rather than a bool.
    /// </summary>
    public class SignetMainCfg : CfgBase
    {
        
        public short Icon;
        
        public short Type;
        
        public short Quality;
        
        public short Load;
        
        public short Num;
        
        public short SellPrice;
        
        public short SellGold;
        
        public short Binding;
        
        public int Exp;
    }
    
    
    /// <summary>
    /// Two plain id and count pairs are followed by three Senior id and count pairs, all ints,
    /// matched by their trailing number.
    /// </summary>
    public class SignInCfg : CfgBase
    {
        
        public int ItemId1;
        
        public int ItemCount1;
        
        public int ItemId2;
        
        public int ItemCount2;
        
        public int SeniorItemId1;
        
        public int SeniorItemCount1;
        
        public int SeniorItemId2;
        
        public int SeniorItemCount2;
        
        public int SeniorItemId3;
        
        public int SeniorItemCount3;
    }
    
    
    /// <summary>
    /// Eight fields are shorts; EffectId is a string here but an int in PassiveSkillCfg, so the two
    /// classes' EffectId values are handled differently. MultiType is a string.
    /// </summary>
    public class SkillCfg : CfgBase
    {
        
        public short Level;
        
        public short Cd;
        
        public short EnegyCost;
        
        public short TargetType;
        
        public short TargetNum;
        
        public short SkillType;
        
        public short ShowType;
        
        public short Icon;
        
        public string EffectId;
        
        public string MultiType;
    }
    
    
    /// <summary>
    /// Eight numbered slots each have a float TipsIdN and a string PassiveskilIdN, matched by
    /// number and declared in separate groups because of the type ordering.
    /// </summary>
    public class SkillBookCfg : CfgBase
    {
        
        public short Icon;
        
        public short Quality;
        
        public short BookType;
        
        public short Serial;
        
        public short MaxLevel;
        
        public int Para1;
        
        public int Price;
        
        public int ComposeId;
        
        public int Max;
        
        public float TipsId1;
        
        public float TipsId2;
        
        public float TipsId3;
        
        public float TipsId4;
        
        public float TipsId5;
        
        public float TipsId6;
        
        public float TipsId7;
        
        public float TipsId8;
        
        public string PassiveskilId1;
        
        public string PassiveskilId2;
        
        public string PassiveskilId3;
        
        public string PassiveskilId4;
        
        public string PassiveskilId5;
        
        public string PassiveskilId6;
        
        public string PassiveskilId7;
        
        public string PassiveskilId8;
    }
    
    
    public class SkillEffectCfg : CfgBase
    {
        
        public string BuffId;
    }
    
    
    /// <summary>
    /// Profession, Talent, Type, RequireSkillnode and Serial are shorts; the item id, item count
    /// and NextSkillId are ints.
    /// </summary>
    public class SkillLvUpCfg : CfgBase
    {
        
        public short Profession;
        
        public short Talent;
        
        public short Type;
        
        public short RequireSkillnode;
        
        public short Serial;
        
        public int RequireItemId;
        
        public int RequireItemNum;
        
        public int NextSkillId;
    }
    
    
    /// <summary>
    /// All seven fields are ints, each 0 until assigned.
    /// </summary>
    public class SnowManCfg : CfgBase
    {
        
        public int LevelExp;
        
        public int AutoExpId;
        
        public int ExpPromote;
        
        public int FallenwelfareGroupId;
        
        public int TreasurePromote;
        
        public int SnowmanModels;
        
        public int SnowmanNpc;
    }
    
    
    /// <summary>
    /// LastTaskId is an int but NextTaskId is a string, so the two links to other tasks are read in
    /// different ways. Para1 is a string while Para2 and Para3 are shorts.
    /// </summary>
    public class TaskCfg : CfgBase
    {
        
        public short TriggerType;
        
        public short TaskType;
        
        public short Para2;
        
        public short Para3;
        
        public short ShortCut;
        
        public short RequiredLvl;
        
        public short UnlockId;
        
        public short UnlockMapguardian;
        
        public int DialogueId;
        
        public int LastTaskId;
        
        public int FunctionId;
        
        public string TriggerPara;
        
        public string Para1;
        
        public string NextTaskId;
        
        public string RewardId;
    }
    
    
    public class TradeSelectCfg : CfgBase
    {
        
        public int Icon;
        
        public int Group;
    }
    
    
    /// <summary>
    /// Icon and Model are ints, Scale and Speed floats, and Atlas and StartFx strings.
    /// </summary>
    public class TransformationCfg : CfgBase
    {
        
        public int Icon;
        
        public int Model;
        
        public float Scale;
        
        public float Speed;
        
        public string Atlas;
        
        public string StartFx;
    }
    
    
    /// <summary>
    /// Map and Position are both strings that nothing in this class parses.
    /// </summary>
    public class TreasureEventCfg : CfgBase
    {
        
        public string Map;
        
        public string Position;
    }
    
    
    /// <summary>
    /// Thirteen limit and price fields are ints and four item or check fields are strings, so the
    /// string ones start as null.
    /// </summary>
    public class VipCfg : CfgBase
    {
        
        public int VipLvl;
        
        public int NeedRmb;
        
        public int PhysicalPowerLimit;
        
        public int NormalLevelBuyLimit;
        
        public int HardLevelBuyLimit;
        
        public int PhysicalPowerBuyLimit;
        
        public int GoldBuyLimit;
        
        public int KeyBuyLimit;
        
        public int CityRuinsKeyBuyLimit;
        
        public int TokenBuyLimit;
        
        public int MaxCheckLv;
        
        public int PriceType;
        
        public int PriceNum;
        
        public string FreeItem;
        
        public string BuyItem;
        
        public string VipDaycheck1;
        
        public string VipDaycheck2;
    }
    
    
    /// <summary>
    /// Model is a short and Scale a float, so only Scale can carry a fraction.
    /// </summary>
    public class WildMonsterCfg : CfgBase
    {
        
        public short Model;
        
        public float Scale;
    }
    
    
    /// <summary>
    /// ExpParam and GoldParam are shorts capped at 32767, while MonsterDescId is an int.
    /// </summary>
    public class WorldBossLevelCfg : CfgBase
    {
        
        public short ExpParam;
        
        public short GoldParam;
        
        public int MonsterDescId;
    }
    
    
    /// <summary>
    /// PlayerRankStart and PlayerRankEnd are ints with no ordering kept between them. Each ItemNumN
    /// short pairs by number with an int ItemIdN, so a count cannot exceed 32767 while the id can.
    /// </summary>
    public class WorldBossRewardCfg : CfgBase
    {
        
        public short GroupId;
        
        public short ItemNum1;
        
        public short ItemNum2;
        
        public short ItemNum3;
        
        public int PlayerRankStart;
        
        public int PlayerRankEnd;
        
        public int ItemId1;
        
        public int ItemId2;
        
        public int ItemId3;
    }
}
