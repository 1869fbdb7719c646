namespace ObneLin
{
	/// <summary>
	/// Australian connection types; 0 means undefined.
	/// </summary>
	public enum CON_TYPE_AU		//for Australian versions of the software
	{
		Undefined = 0,
		EndPlateUpperColumn = 1,
		EndPlateTerminating = 2
	};
}
