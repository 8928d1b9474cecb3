namespace Model.OutsideScene
{
	/// <summary>
	/// The name of a star bar's animator parameter.
	/// </summary>
	public enum BarFramesType
	{
		BarFrames
	}
}
