/*
 * Holds a selection flag paired with an integer value.
 */
namespace MELVERIX
{
    public class QuickMatchTeamParam
    {
        public bool selected;
        public int value;
    }
}
