namespace ObneLin
{
	/// <summary>
	/// Reference line of a sloped stiffener; 0 means none, so the offsets are used as they are.
	/// </summary>
	public enum TRANS_REF_LINE
	{
		UpToLo = 1,
		LoToUp = 2
	}
}
