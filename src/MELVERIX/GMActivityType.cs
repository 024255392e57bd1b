namespace MELVERIX
{
    /// <summary>
    /// Values are explicit and none is 0, so a default value names no activity.
    /// </summary>
    public enum GMActivityType
    {
        RECHARGE_BONSE = 1,             //充值回馈
        RANK_BONSE = 2,                 //排行奖励
        WING = 3,                       //翅膀活动

        MONTHLY_CARD = 4,               //永久月卡
        Promotion = 5,                  //超值进阶
        Novice_Packs = 6,               //新手礼包
        RECHARGE_CONSUME = 7,           //累计储蓄
        OPEN_EGG_DISCOUNT = 8,          //开蛋优惠
        GOLD_TOUCH_DOUBLE = 9,          //点金翻倍
        ACTIVITY_BLESSING = 10,         //祈福转转魔
        ACTIVITY_PURCHASE_BUY = 11,     //抢购
        ACTIVITY_ROULATE = 12,          //幸运大转盘

        ACTIVITY_NORMAL_SHOP = 13,      //普通商店
        ACTIVITY_GROUP_BUY = 14,        //团购
        CUMULATIVELOGIN = 15,           //累计登录人数
        GROW_UP_PLAN = 16,              //成长计划
        DINOSAUR_ACTIVITY = 17,         //恐龙蛋

        // Other names the code uses: the same activities as above, and activities numbered after them.
        CumulativeLogin = CUMULATIVELOGIN,
        GROWUP = GROW_UP_PLAN,
        AngelWing = WING,
        Rank = RANK_BONSE,
        VIPForeverCard = MONTHLY_CARD,
        MonthlyCard = 18,
        CumulativeConsumption = 19,
        Accumulate = 20,
        ADD_Activity = 21,
        WebPromotion = 22,
        RULER_BONUS = 23,
        Genuine = 24,
        DailyConsumeOpenEgg = 25,
        Charge1GetFree = 26,
        SuperGift_BONUS = 27,
        MOTH_CARD_BONUS = 28,

        /// <summary>
        /// These two are range bounds, not activities; named activities 1 to 28 lie below both.
        /// </summary>
        ACTIVITY_UNKNOWN_MIN = 100,     //未知活动最小值
        ACTIVITY_UNKNOWN_MAX = 200,     //未知活动最大值
    }
}
