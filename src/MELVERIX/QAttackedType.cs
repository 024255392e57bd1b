namespace MELVERIX
{
    /// <summary>
    /// Implicit values from 0; inserting a member shifts all later ones.
    /// </summary>
    public enum QAttackedType
    {
        NORMAL_HIT,
        DODGE,
        CRIT,
        PARRY,
        ABSORPTION, // 吸收
        REBOUND, // 反弹
        IMMUNE, // 免疫
        IRON_BODY, // 金刚不坏
        JUESHA, // 绝杀
        FAKE_DEATH, // 假死
        ADD_HP_BY_DAMAGE, // 受伤后回血
        PIERCE, // 暴击穿透
    }
}
