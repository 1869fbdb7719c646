/*
 * Member end position: bottom is -1, continuous 0, top +1.
 */
namespace ObneLin
{
	public enum END_TYPE
	{
		BOTTOM_END = -1,
		CONTINUOUS = 0,
		TOP_END = 1
	}

}
