namespace ObneLin
{
	/// <summary>
	/// Weld kinds; stored as integers. 0 is UNDEFINDED, and -1, outside the named values, marks a
	/// weld type that has not been set.
	/// </summary>
	public enum WELD_TYPE
	{
		UNDEFINDED = 0,
		FILLET = 1,
		STAGGERED = 2
	}
}
