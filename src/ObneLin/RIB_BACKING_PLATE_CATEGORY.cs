namespace ObneLin
{
	/// <summary>
	/// Side of a rib or backing plate; stored as integers. 0 is Undefined.
	/// </summary>
	public enum RIB_BACKING_PLATE_CATEGORY
	{
		Undefined = 0,
		Left = 1,
		Right = 2
	}
}
