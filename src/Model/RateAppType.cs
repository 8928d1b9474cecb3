/*
 * Where the app can be rated: None is 0 and iOSAppStore is 1.
 */
namespace Model
{
	public enum RateAppType
	{
		None,
		iOSAppStore
	}
}
