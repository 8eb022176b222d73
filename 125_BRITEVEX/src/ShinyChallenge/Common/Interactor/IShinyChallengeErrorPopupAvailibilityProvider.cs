/*
 * Reports whether error popups are available.
 */
namespace BRITEVEX.ShinyChallenge.Common.Interactor
{
    public interface IShinyChallengeErrorPopupAvailibilityProvider
    {
        bool IsErrorPopupsAvailable();
    }
}
