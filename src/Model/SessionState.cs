/*
 * Session states: not begun, attempting, succeeded or failed, numbered 0 to 3.
 */
namespace Model
{
	public enum SessionState
	{
		None,
		Attempting,
		Success,
		Fail
	}
}
