/*
 * Button states as an enum: normal at 0 and chosen at 1.
 */
namespace MELVERIX
{
	public enum QButtonIndex
	{
		ButtonIndex_Normal = 0,
		ButtonIndex_Chosen = 1
	}
}
