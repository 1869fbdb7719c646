namespace ObneLin
{
	/// <summary>
	/// Transverse stiffener kinds; stored as integers, so the values must stay fixed. 0 is
	/// Undefined.
	/// </summary>
	public enum TRANSVERSE_CATEGORY
	{
		Undefined = 0,
		LeftTop = 1,
		LeftBottom = 2,
		RightTop = 3,
		RightBottom = 4,
		BothTop = 5,
		BothBottom = 6,
		LTpToRBtm = 7,
		LBtmToRTp = 8,
		BothTopSlp = 9,
		BothBottomSlp = 10,
		LTpToRBtmSlp = 11,
		LBtmToRTpSlp = 12,
		NStiffener = 13,
		KStiffener = 14,
		CapPlate = 15,
		Morris = 16
	}
}
