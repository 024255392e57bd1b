// Stand-in for the game's servers: what the lists chosen from hand in, the pets a guild task asks for (Guild.cs
// keeps the task), and a chapter's star box paid from its Chapter and ChapterLevelDroppack rows (Battle.cs keeps the
// stars). Not a game server: the rows are the client's own config (Assets/StreamingAssets/Config).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ProtoBuf;

namespace StandInServer
{
    public partial class Handlers
    {
        /// <summary>Takes the pets a pet task asks for: as many as it counts, each the role's own, of the task's kinds
        /// and free (in no formation, unlocked); false (and none taken) otherwise.</summary>
        private static bool TakePets(State.Role r, State.GuildTaskDef task, List<int> petIds, PlayerChangeDto change)
        {
            var pets = petIds.Distinct().Select(id => Pet(r, id)).ToList();
            if (pets.Count != task.Count || pets.Any(p => p == null || p.cfg_id < task.PetMin || p.cfg_id > task.PetMax || p.formation_slot != -1
                || p.protection_status != PetProtectionStatus.PET_PROTECTION_FREE)) return false;
            foreach (var pet in pets) RemovePet(r, pet, change);
            return true;
        }

        /// <summary>What a chapter's star box holds (config id and count: the droppack of the Chapter row's reward that
        /// needs these stars), or null when the chapter has no box at that many stars.</summary>
        private static List<int[]> StarBox(int chapter, int star)
        {
            JsonElement? row = ConfigRows.Row("Chapter", chapter);
            int n = row == null || star <= 0 ? 0 : new[] { 1, 2, 3 }.FirstOrDefault(i => ConfigRows.Int(row.Value, "ChapterReward" + i) == star);
            JsonElement? pack = n == 0 ? null : ConfigRows.Row("ChapterLevelDroppack", ConfigRows.Int(row.Value, "Droppack" + n));
            return pack == null ? null : new[] { 1, 2, 3 }.Select(i => new[] { ConfigRows.Int(pack.Value, "ItemId" + i), ConfigRows.Int(pack.Value, "ItemNum" + i) })
                .Where(x => x[0] != 0).ToList();
        }
    }
}
