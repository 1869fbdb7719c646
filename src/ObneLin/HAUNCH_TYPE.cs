namespace ObneLin
{
	/// <summary>
	/// Haunch kinds; stored as integers. 0 is UNDEFINDED.
	/// </summary>
	public enum HAUNCH_TYPE
	{
		UNDEFINDED = 0
	}
}
