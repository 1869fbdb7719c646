namespace ObneLin
{
  /// <summary>
  /// EC3 connection types; the stored numbers must stay fixed.
  /// </summary>
  public enum CON_TYPE_EC3
    {
		UNKNOWN = 0,				//undefined
		BeamSplice = 1,			//EC3 BeamSplice
		Beam2ColumnWeldedTopEdge = 2,		//EC3 Beam2ColumnWelded TopEdge
		Beam2ColumnWeldedIntermediate = 3,	//EC3 Beam2ColumnWelded Intermediate
		BasePlatePinned = 4,	//EC3 Column BasePlate pinned base
		BasePlateFixed = 5,	//EC3 Column BasePlate fixed base
		Apex = 6,		//EC3 Apex (Rafter to rafter connection )
		Beam2ColumnBoltedTopEdge = 7,		//EC3 Beam2ColumnBolted TopEdge
		Beam2ColumnBoltedIntermediate = 8,	//EC3 Beam2ColumnBolted Intermediate
		ColumnSplice = 9	//EC3 ColumnSplice
    }
}
