-- The cutscene a new account is shown before its first role (QPlayFirstCutscene, in scene 2_PVP_ZhanChang_05).
-- CutsceneScript runs Init, Body and The_End with csObj set to itself; the lines are in Act_PVPZC05_01_sub.lua.
Act_PVPZC05_01 = {}

function Act_PVPZC05_01.Init()
    local cs = Act_PVPZC05_01.csObj
    cs:Name("Act_PVPZC05_01")
    cs:LengthOfTime(6)
    cs:ReRoot("/2_PVP_ZhanChang_05")
    cs:CacheObject("camera", "Cutscene/Camera")
    cs:CacheObject("path", "Cutscene/Path")
    cs:CacheObject("guard", "Cutscene/Guard")
end

-- The screen fades in while the cutscene's camera flies down the path to the guard, who calls out.
function Act_PVPZC05_01.Body()
    local cs = Act_PVPZC05_01.csObj
    cs:Event_FadeScreen(0, 1, 0, 1)
    cs:Camera_SwitchTo(0, "camera")
    cs:Camera_DoPath(0, "path", 5)
    cs:Event_PopDlg(4, "guard", 10003, 0, 80, 0, 0, 2)
end

function Act_PVPZC05_01.The_End()
end
