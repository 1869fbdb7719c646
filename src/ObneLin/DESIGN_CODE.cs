namespace ObneLin
{
	/// <summary>
	/// Design code selector; 0 is UNKNOWN.
	/// </summary>
	public enum DESIGN_CODE
	{
		UNKNOWN = 0,
		AISC = 1,		//AMERICAN INSTITUTE OF STEEL CONSTRUCTION
		EC3 = 2,		//EUROCODE 3
		AU = 3			//Australian standards
	}
}
