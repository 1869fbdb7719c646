namespace ObneLin
{
	/// <summary>
	/// Stiffener depth mode; stored as integers. No value is named: the number read is kept as it
	/// is.
	/// </summary>
	public enum TRANSVERSE_DEPTH_TYPE
	{
	}
}
