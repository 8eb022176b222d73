/*
 * Extends the board pawn with avatar refresh, show and hide, and shield states; the animated
 * shield changes return tasks that callers can await.
 */
using System.Threading.Tasks;
using BRITEVEX.BoardGame.View.Interface;

namespace BRITEVEX.Snakes.View
{
	public interface ISnakeBoardPawn : IBoardPawn
	{
		void RefreshSocialImage(string avatar);
		void Show();
		void Hide();
		Task ShowActivatedShieldAnimation();
		void ShowActivatedShield();
		void HideActivatedShield();
		Task ShowWastedShieldAnimation();
		Task ShowUsedShieldAnimation();
    }
}
