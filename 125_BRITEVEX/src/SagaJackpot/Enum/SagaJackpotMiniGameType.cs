/*
 * Jackpot mini-game tiers. None is the zero default, followed by Minor, Major and Grand.
 */
namespace BRITEVEX.SagaJackpot.Enum
{
    public enum SagaJackpotMiniGameType
    {
        None,
        Minor,
        Major,
        Grand
    }
}
