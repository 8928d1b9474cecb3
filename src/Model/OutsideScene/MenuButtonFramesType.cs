namespace Model.OutsideScene
{
	/// <summary>
	/// The name of a game button's frame animator parameter.
	/// </summary>
	public enum MenuButtonFramesType
	{
		MenuButtonFrames
	}
}
