// Stand-in for the game's servers: what the lists chosen from hand in, the pets a guild task asks for (Guild.cs
// keeps the task). Not a game server: the rows are the client's own config (Assets/StreamingAssets/Config).
using System.Collections.Generic;
using System.Linq;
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

    }
}
