/*
 * Internal interface mapping an int album id to a string tutorial type.
 */
namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Bootstrap.Command
{
    interface ITutorialTypeResolver
    {
        string ResolveTutorialType(int albumId);
    }
}
