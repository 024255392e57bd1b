namespace MELVERIX
{
	/// <summary>
	/// The result of ClaimRechargeActivityRewardResponse.
	/// </summary>
	public enum ERechargeActivityRewardResultType
	{
		SUCCEED = 1,
		HAVE_TO_RECEIVE = 2,
		CONDITIONS_ARE_NOT_NATISFIED = 3,
		ACTIVITY_TO_OVERDUE = 4
	}
}
