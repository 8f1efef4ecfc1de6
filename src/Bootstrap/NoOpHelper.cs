/*
 * Holds a static method whose body is empty, so calling it has no effect.
 */
namespace Bootstrap
{
	internal class NoOpHelper
	{
		internal static void Noop()
		{
		}
	}
}
