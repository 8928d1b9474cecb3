/*
 * Lists the three Android store targets that a build can be made for.
 */
namespace Model
{
	public enum AndroidBuildType
	{
		GooglePlay,
		AmazonStore,
		NookStore
	}
}
