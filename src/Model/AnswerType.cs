/*
 * Marks an answer as either correct or wrong, with no third value.
 */
namespace Model
{
	public enum AnswerType
	{
		Correct,
		Wrong
	}
}
