/*
 * Plain data holder for a level difference, its add ratio and its description text, exported to
 * Lua.
 */
using LuaInterface;

namespace MELVERIX
{
    [ExportToLua]
    public class WorldLevelInfo
    {
        public int LevelDifference;
        public float AddRatio;
        public string DescContent;
    }
}
