// Replaces the tolua runtime (a working replacement over KeraLua): the Lua folder, where the project's
// own code reads Lua files (SensitiveFilter): the unpacked download when Lua comes from asset bundles,
// else StreamingAssets/Lua.
namespace LuaInterface
{
    public partial class LuaScriptMgr
    {
        static partial void GetLuaFolder(ref string folder)
        {
            folder = MELVERIX.GameConfig.UseABLua
                ? MELVERIX.QResourceManager.PersistentPath + "Lua/"
                : UnityEngine.Application.streamingAssetsPath + "/Lua/";
        }
    }
}
