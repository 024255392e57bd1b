/*
 * Holds a single sound effect id constant, the value 1.
 */
namespace MELVERIX
{
	public static class QSoundEffectIdDefine
	{
		public const int BEAST_TONGLING_ED = 1;
	}
}
