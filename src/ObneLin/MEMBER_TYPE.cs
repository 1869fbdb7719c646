namespace ObneLin
{
	/// <summary>
	/// Member kinds; stored as integers, so the values must stay fixed. 0 is UNDEFINDED.
	/// </summary>
	public enum MEMBER_TYPE
	{
		UNDEFINDED = 0,
		COLUMN = 1,
		COLUMN_ABOVE = 2,
		COLUMN_BELOW = 3,
		BEAM_PRIMARY = 4,
		BEAM_LEFT = 5,
		BEAM_RIGHT = 6
	}
}
