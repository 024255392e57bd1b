namespace MELVERIX
{
	/// <summary>
	/// Bit flags: the code tests them with &amp; and combines them with |.
	/// </summary>
	public static class QSkillFxType
	{
		public const int SELF_HANG_BONE = 1;
		public const int SELF_PARENT_BONE = 2;
		public const int SELF_DIRECTION = 4;
		public const int TARGET_ALL = 8;
		public const int TARGET_HANG_BONE = 16;
		public const int TARGET_HANG_POINT = 32;
		public const int TARGET_MOVE_TO = 64;
		public const int SELF_MOVE_TO = 128;
		public const int LINE_TARGET_TO = 256;
		public const int LINE_SELF_TO = 512;
		public const int LINE_TARGET_FRO_BACK = 1024;
		public const int LINE_TARGET_FRO_BACK_REVERSE = 2048;
		public const int TARGET_MOVE_CHAIN = 4096;
	}
}
