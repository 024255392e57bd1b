-- The tutorial battle a new warrior (profession 1) fights: QFirstCombat.StartCombat("FirstCombatNewRole", 1, ...)
-- runs this file in its own Lua state. FirstCombat holds the opening teams (slots 0-5 the role's side, 6-11 the
-- enemy's; an id of 0 leaves a slot empty) and the steps; Scheduler, called once the fight starts, times them.
FirstCombat = {
    CombatCfgId = 90001,
    PlayerPosition = 0,
    CombatersId = { 1, 0, 0, 0, 0, 0, 3001, 0, 3001, 0, 0, 0 },
    CombatersType = { 1, 0, 0, 0, 0, 0, 3, 0, 3, 0, 0, 0 },
    CombatersHp = { 500, 0, 0, 0, 0, 0, 120, 0, 120, 0, 0, 0 },
    CombatersSpeed = { 100, 0, 0, 0, 0, 0, 80, 0, 80, 0, 0, 0 },
    CombatersInitProgress = { 50, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 },
    PlayerSkill = { 1011, 0 },
    PlayerEnergy = { 0, 100 },
}

local TYPE_EMIT_SKILL, TYPE_DIALOG, TYPE_END_COMBAT = 1, 2, 4

function FirstCombat.Scheduler()
    local combat = MELVERIX.QFirstCombat.CombatInstance
    combat:DoTask("FirstCombat.Greet", 0.5)
    combat:DoTask("FirstCombat.Strike", 1.5)
    combat:DoTask("FirstCombat.Finish", 6)
end

-- The role calls out to the two enemies.
function FirstCombat.Greet()
    local combat = MELVERIX.QFirstCombat.CombatInstance
    combat:SetType(TYPE_DIALOG)
    combat:CreateDialog(0, "小心，敵人來了！", 0, 2)
end

-- The role's first skill hits the enemy in slot 6, a critical hit.
function FirstCombat.Strike()
    local combat = MELVERIX.QFirstCombat.CombatInstance
    combat:SetType(TYPE_EMIT_SKILL)
    combat:CreateSkillEmitter(1011, 0, false, 100, 0, 12)
    combat:CreateSkillTarget(6, false, true, false, 120)
end

-- The battle ends: the role enters the game (or, from a task, goes back to the map).
function FirstCombat.Finish()
    MELVERIX.QFirstCombat.CombatInstance:SetType(TYPE_END_COMBAT)
end
