/*
 * Internal topic-name constant for the bonus game, in a partial class.
 */
namespace BRITEVEX.BonusGame.Contracts
{
    internal static partial class EventBusContractsTopics
    {
        public const string SMArtEngineTopic = "BRITEVEX.ArtEngine";
    }
}
