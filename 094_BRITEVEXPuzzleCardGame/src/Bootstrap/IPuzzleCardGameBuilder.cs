/*
 * Internal contract that turns a puzzle game context into a presentation root.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap
{
    using API;
    using Viper;

    internal interface IPuzzleCardGameBuilder
    {
        PresentationRoot Build(IPuzzleGameContext context);
    }
}
