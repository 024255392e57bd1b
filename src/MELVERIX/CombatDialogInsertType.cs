/*
 * Six combat dialog insertion points numbered from one, so a default zero value matches no member.
 */
namespace MELVERIX
{
    public enum CombatDialogInsertType
    {
        COMBAT_START = 1,
        COMBAT_END = 2,
        COMBAT_EMIT_SKILL = 3,
        COMBAT_CHANGE_WAVE = 4,
        CUTSCENE = 5,
        ARENA_SETTLE = 6
    }
}
