namespace Model
{
	/// <summary>
	/// Handlers for the events of a GameTimer.
	/// </summary>
	public interface IGameTime
	{
		void OnTick(object sender, TimeElapsedEventArgs e);

		void OnGameTimeRunOut(object sender, TimeElapsedEventArgs e);

		void OnSessionTimeRunOut(object sender, TimeElapsedEventArgs e);

		void OnResetSessionTime(object sender, TimeElapsedEventArgs e);
	}
}
