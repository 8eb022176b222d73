/*
 * Declares two enums, four popup groups and twelve popup types, both numbered from 0, so Generic
 * and CardsWinView are the defaults.
 */
namespace BRITEVEX.DoorsGame
{
	public enum DoorsGamePopupGroup
	{
		Generic,
		WithCoinsReward,
		WithGemsReward,
		ExtraTickets
	}
	
	public enum DoorsGamePopupType
	{
		CardsWinView,
		CoinsWinView,
		GemsWinView,
		ExtraTicketsActivationView,
		GoNextCabinView,
		GrandWinView,
		InactiveView,
		LoseView,
		MilestoneUpgradeWinView,
		MilestoneWinView,
		TutorialView,
		WelcomeView
	}
}
