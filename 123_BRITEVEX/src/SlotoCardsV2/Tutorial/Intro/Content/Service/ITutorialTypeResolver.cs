/*
 * Maps an album id and an iteration to the string key for the tutorial type.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Service
{
    internal interface ITutorialTypeResolver
    {
        string ResolveTutorialType(int albumId, int iteration);
    }
}
