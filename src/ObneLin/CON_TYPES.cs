namespace ObneLin
{
	/// <summary>
	/// Generic connection types; 0 is UNKNOWN, so an unset value reads as unknown.
	/// </summary>
	public enum CON_TYPES
	{
		UNKNOWN = 0,
		ColumnSplice = 1,	//картки для стики колони та колони
		BeamSplice = 2,		//картки для стики двiч створених i предвар. сталевих прогонiв
		BasePlate = 3,		//картки для бази колони
		BeamToColumn = 4,	//картки для зварювання ригеля до стояка (одностороннє зварювання)
		BeamToBeam = 5		//картки для з'єднання двох балок 
	}
}
