namespace ObneLin
{
	/// <summary>
	/// Base plate stiffener kinds; stored as integers. 0 is Undefined.
	/// </summary>
	public enum STIFFENER_BASE_CATEGORY
	{
		Undefined = 0,
		Web = 1,
		Flange = 2,
		Transverse = 3
	}
}
