/*
 * Store product id passed to GoogleIAB for both buying and restoring ad removal.
 */
namespace Model
{
    public static class SKUType
    {
	 	public const string RemoveAds = "remove_ads";        
	}
}
