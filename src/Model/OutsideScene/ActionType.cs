/*
 * Six play actions, one per named mini-game, numbered 0 through 5 in order.
 */
namespace Model.OutsideScene
{
	public enum ActionType
	{
		PlayStroopTest,
		PlaySpellTest,
		PlayOddOneOut,
		PlayRightOrWrong,
		PlayBiggerOrSmaller,
		PlayLeftRight
	}
}
