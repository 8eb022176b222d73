using Monosyne.Scene.V3;

namespace BRITEVEX.BoardGame.Builder
{
	/// <summary>
	/// A board's background node and the parts of it outside the grid of cells; Empty when it could not be built.
	/// </summary>
	public class BoardBackgroundModel
	{
		public static readonly BoardBackgroundModel Empty = new BoardBackgroundModel(null, BoardMargin.Empty);

		public ContainerNode Background { get; }
		public BoardMargin Margins { get; }

		public BoardBackgroundModel(ContainerNode background, BoardMargin margins)
		{
			Background = background;
			Margins = margins;
		}
	}
}
