namespace ObneLin
{
	/// <summary>
	/// Member faces; stored as integers, so the values must stay fixed. 0 is UNDEFINDED.
	/// </summary>
	public enum MEMBER_FACE
	{
		UNDEFINDED = 0,
		END = 1,
		WEB = 2,
		FLANGE = 3,
		FLANGE_UP = 4,
		FLANGE_LO = 5,
		FLANGE_IN = 6,
		FLANGE_UP_IN = 7,
		FLANGE_LO_IN = 8
	}
}
