namespace ObneLin
{
	/// <summary>
	/// Stored as integers; UNKNOWN is -1, so it cannot be a default zero.
	/// </summary>
	public enum CONDITION_FLAGS
	{
		BOLTED = 0,
		WELDED = 1,
		BOTH_SIDES_BOLTED = 2,
		FRONT_SIDE_BOLTED = 3,	// BOLTED SIDE
		BACK_SIDE_BOLTED = 4,
		BOTH_SIDES_WELDED = 5,
		FRONT_SIDE_WELDED = 6,	// WELDED SIDE
		BACK_SIDE_WELDED = 7,
		VIRTUAL = 8,				// detail is simplyfied or modified due to member modifications
		UNKNOWN = -1
	}

}
