/*
 * Outcomes of showing the ace challenge: it was closed, the ace game should open, or nothing
 * happened.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallenge.Presenter
{
	public enum AceChallengeShowResult
	{
		Closed,
		OpenAceGame,
		None
    }
}
