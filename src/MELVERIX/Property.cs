namespace MELVERIX
{
	public static class Property
	{
		/// <summary>The first of the seven refine properties, ids 5 (hit) to 11, as the refine screen counts them.</summary>
		public const int ExRefine1 = 5;
	}
}
