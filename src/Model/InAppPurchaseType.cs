/*
 * Names the store that handles purchases, or None; values run 0 through 4.
 */
namespace Model
{
	public enum InAppPurchaseType
	{
		None,
		GooglePlay,
		AmazonStore,
		iOSAppStore,
		WindowsStore
	}
}
