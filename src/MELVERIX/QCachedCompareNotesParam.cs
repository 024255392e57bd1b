/*
 * Pairs a time value with the player data of a notes comparison.
 */
using ProtoBuf;

namespace MELVERIX
{
    public class QCachedCompareNotesParam
    {
        public float time;
        public CompareNotesPlayerDto player;
    }
}
