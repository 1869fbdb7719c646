namespace ObneLin
{
	/// <summary>
	/// AISC connection types. The numbers are stored in files, so existing values must not be
	/// renumbered.
	/// </summary>
	public enum CON_TYPE_AISC
	{
		UNKNOWN = 0,						//undefined
		ColumnSplice = 1,				//Column splice
		FrmMoment = 2,				//Moment connection to column web
		FrmMomentDirect = 3,	//Direct moment connection to column web
		EndPlateMomentIntermediate = 4,	//moment end plate at intermediate beam location
		EndPlateMomentTopEdge = 5,			//moment end plate at roof edge
		BeamSpliceBolted = 6,			// Bolted beam span splice 
		BeamSpliceWelded = 7,			// Welded beam span splice 
		Beam2BeamEqual = 8,				// Beam-to-beam shear moment connection (one or both beams)
		Beam2BeamEqualGroove = 9,	//Beam-to-beam shear moment connection. Web to flange groove weld. Bolts butt to flange.
		Beam2BeamUnequal = 10,		// Beam to beam shear moment connection, web only.
		BasePlate = 11		//Column footing base plate
	}
}
