/*
 * Shows or hides a streak flash through two parameterless calls.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{

	public interface IBingoStreakFlash
	{
		void Show();
		void Hide();
	}
}
