/*
 * Shows the appearance and disappearance animations of avatars.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{

	public interface IAvatarsAnimatorContainer
	{
		void ShowAppearance();
		void ShowDisappearance();
	}
}
