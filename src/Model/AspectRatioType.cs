/*
 * Sorts screen aspect ratios into three bands, with Unknown as the default value.
 */
namespace Model
{
	public enum AspectRatioType
	{
		Unknown,
		LessThan158,
		Between158And175,
		GreaterThan175
	}
}
