namespace MELVERIX
{
	/// <summary>
	/// The fx type QFxManager.CreateFx takes: 3 loads from the UI folder and moves the effect to the
	/// UI layer, 2 loads from the scene folder, 1 is a character effect on the player layer, and
	/// anything else loads from the character folder. The other names are what callers call these.
	/// </summary>
	public static class QFxType
	{
		public const int Other = 0;
		public const int Common = 1;
		public const int Scene = 2;
		public const int UI = 3;

		public const int ActorBottom = Common;
		public const int BasicFX = Common;
		public const int SCENE = Scene;
		public const int SceneFirstNode = Scene;
		public const int MapParticle = Scene;
		public const int UiFront = UI;
		public const int UICommon = UI;
	}
}
