/*
 * Lists three advertising options, with None first as the default value.
 */
namespace Model
{
	public enum AdvertisingType
	{
		None,
		GoogleAdMob,
		Microsoft
	}
}
