/// <summary>
/// Log categories for QDebug. Each is one bit of QDebug.OutputFlags, which Ini.txt sets through
/// "log_flag"; a message with a category is written only when its bit is set.
/// </summary>
public enum DEBUG_CATEGORY
{
    COMMON = 1 << 0,
    RESOURCE = 1 << 1,
    RESOURE = RESOURCE,
    UPDATE = 1 << 2,
    CONFIG = 1 << 3,
    CAMERA = 1 << 4,
    MESSAGE = 1 << 5,
    EForNet = 1 << 6,
    NETWORK = EForNet,
    ACTOR = 1 << 7,
    QUALITY = 1 << 8,
    FRAMEWORK = 1 << 9,
    UTILITIES = 1 << 10,
    DEBUG_UI = 1 << 11,
    UI = DEBUG_UI,
    NPC = 1 << 12,
    EFFECT = 1 << 13,
    DC_Gameplay = 1 << 14,
    SYSTEM = 1 << 15,
}
