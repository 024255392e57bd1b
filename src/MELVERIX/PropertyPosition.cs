namespace MELVERIX
{
	public static class PropertyPosition
	{
		/// <summary>The first of the seven refine properties (5, hit), as the auto refine screen counts them.</summary>
		public const int Physical_Power = Property.ExRefine1;
	}
}
