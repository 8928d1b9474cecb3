/*
 * States of an interstitial ad request, from not requested to ready or failed.
 */
namespace Model
{
	public enum InterstitialAdState
	{
		NotRequested,
		Requested,
		AdReady,
		RequestFailed
	}
}
