namespace ObneLin
{
	/// <summary>
	/// Web side of a plate; stored as integers. 0 is UNDEFINED.
	/// </summary>
	public enum WEB_SIDE_FLAG
	{
		UNDEFINED = 0,
		FRONT_SIDE = 1,
		BACK_SIDE = 2,
		BOTH_SIDES = 3
	}
}
