/*
 * Registers the services for one skin into an Autofac container builder, using the game context.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.SkinBuilder
{
	using API;
    using Autofac;

    public interface ISkinBuilder
    {
        void Register(ContainerBuilder builder, IPuzzleGameContext puzzleGameContext);
    }
}
