namespace MELVERIX
{
	public static class RadioButton
	{
		/// <summary>
		/// The states QYButtonGroup gives its buttons.
		/// </summary>
		public static class RadioState
		{
			public const int Selected = (int)QButtonIndex.ButtonIndex_Chosen;
		}
	}
}
