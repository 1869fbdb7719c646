/*
 * Internal extension modes; UNDEFINDED is zero and so the default value.
 */
namespace ObneLin
{
	internal enum EXTEND_TYPE
	{
		UNDEFINDED = 0,
		EXACT = 1,
		EXACT_LEFT_BEAM = 2,
		EXACT_RIGHT_BEAM = 3,
		EXACT_LEFT_PLATES = 4,
		EXACT_RIGHT_PLATES = 5,
		EXACT_STIFFENERS = 6,
		USER_DEFINED = 7
	}
}
