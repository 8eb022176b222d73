/*
 * Returns the skin builder that matches a puzzle game context.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.SkinBuilder
{
	using API;

    public interface ISkinBuilderFactory
    {
        ISkinBuilder GetSkinBuilder(IPuzzleGameContext puzzleGameContext);
    }
}
