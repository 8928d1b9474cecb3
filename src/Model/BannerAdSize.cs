/*
 * Gives a banner ad size its own enum type, backed by int.
 */
namespace Model
{
	public enum BannerAdSize
	{
	}
}
