-- The subtitle lines of Act_PVPZC05_01 (text ids of the language file's Cutscene table).
Act_PVPZC05_01_sub = {}

function Act_PVPZC05_01_sub.Subtitle()
    local cs = Act_PVPZC05_01_sub.csObj
    cs:Event_Subtitle(0.5, 10001, 2)
    cs:Event_Subtitle(2.5, 10002, 2)
end
