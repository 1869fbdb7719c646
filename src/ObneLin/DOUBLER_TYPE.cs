/*
 * Doubler plate extension kind; zero is Undefined, the default enum value.
 */
namespace ObneLin
{
	public enum DOUBLER_TYPE
	{
		Undefined = 0,
		Extended = 1,
		NotExtended = 2,
	}
}
