/*
 * Side selection for doubler plates, with -1 marking an undefined category.
 */
namespace ObneLin
{
	public enum DOUBLER_PLATE_CATEGORY
	{
		LeftRight = 0,
		Left = 1,
		Right = 2,
		Undefined = -1
	}
}
