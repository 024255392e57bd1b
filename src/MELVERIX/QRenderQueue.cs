/*
 * Holds one render queue constant, RenderQueue_UI_Tips, set to 1.
 */
namespace MELVERIX
{
	public static class QRenderQueue
	{
		public const int RenderQueue_UI_Tips = 1;
	}
}
