/*
 * Registers the TV skin as the single IPuzzleGameSkin instance and exposes the out-of-picks view
 * through its rounds-left interface.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.SkinBuilder
{
	using Autofac;
	using API;
	using Game.Common.View;
	using Game.OutOfPicks.View;

    public class ShinyTVSkinBuilder : ISkinBuilder
    {
        public void Register(ContainerBuilder builder, IPuzzleGameContext puzzleGameContext)
        {
            builder.RegisterInstance(new ShinyTVPuzzleSkin()).As<IPuzzleGameSkin>().SingleInstance();

            // The as cast yields null whenever the resolved view does not implement the
            // rounds-left interface.
            builder.Register(x => x.Resolve<IPuzzleGameOutOfPicksView>() as IPuzzleGameOutOfPicksRoundsLeftView).As<IPuzzleGameOutOfPicksRoundsLeftView>();
        }
    }
}
