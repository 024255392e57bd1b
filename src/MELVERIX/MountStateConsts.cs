namespace MELVERIX
{
	/// <summary>
	/// Bit flags: the code tests them with &amp; and combines them with |.
	/// </summary>
	public static class MountStateConsts
	{
		public const int MOUNT_SLIP = 1;
		public const int MOUNT_FLY = 2;
		public const int MOUNT_CONTROL = 4;
		public const int MOUNT_UP_SKY = 8;
		public const int MOUNT_TRANSFORM = 16;
		public const int MOUNT_CRUISE = 32;
	}
}
