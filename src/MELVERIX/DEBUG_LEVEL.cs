/// <summary>
/// Log levels for QDebug, most severe first. A message is written when its level is at or below
/// QDebug.OutputLevel, which Ini.txt sets through "log_level" as a number. The mixed-case names are
/// other spellings of the same levels.
/// </summary>
public enum DEBUG_LEVEL
{
    Fatal = 0,
    CATCH_EXCEPTION = 1,
    Critical = 2,
    ERROR = 3,
    WARNING = 4,
    Warning = WARNING,
    SYSTEM = 5,
    NOTICE = 6,
    INFO = 7,
    Info = INFO,
    LOG = 8,
    DLOG = 9,
    DEBUG = 10,
    DEBUGGER = 11,
    VERBOSE = 12,
    TRACE = 13,
}
