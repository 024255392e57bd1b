namespace MELVERIX
{
	/// <summary>
	/// Head states QYGlobalData.ChangePlayerHeadState takes: 0 is the plain state, 2 the one kept
	/// while exploring; a request for 1 is dropped while the state is 3.
	/// </summary>
	public static class PlayerHeadState
	{
		public const int NORMAL = 0;
		public const int Free = NORMAL;
		public const int Watching = 1;
		public const int Explore = 2;
		public const int Fight = 3;
		public const int RL = 4;
	}
}
