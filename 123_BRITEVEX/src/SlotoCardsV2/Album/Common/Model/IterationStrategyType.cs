/*
 * Lists three iteration strategies, Limited, Unlimited and Iterations, numbered 0 to 2.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public enum IterationStrategyType
    { 
        Limited,
        Unlimited,
        Iterations
    }
}
