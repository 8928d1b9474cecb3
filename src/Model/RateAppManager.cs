/*
 * Defines an empty class with only a parameterless constructor.
 */
namespace Model
{
	public class RateAppManager
	{
		public RateAppManager ()
		{
		}
	}
}
