namespace ObneLin
{
	/// <summary>
	/// Stiffener flush mode; stored as integers. 0 is Default.
	/// </summary>
	public enum TRANSVERSE_FLUSH
	{
		Default = 0
	}
}
