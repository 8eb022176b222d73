/*
 * Carries what one moves-received controller run needs: the assets tag to load, the model with its
 * counts and source, the board settings and service, the popup location, and a flag that stops the
 * maximum-moves rule from forcing the in-board popup.
 */
using JetBrains.Annotations;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.Settings;

namespace BRITEVEX.BoardGame.Controller
{
	public class BoardMovesReceivedControllerParams
	{
		public readonly string AssetsTag;
		public readonly BoardMovesReceivedModel Model;
		public readonly BoardSettings BoardSettings;
		public readonly IBoardService BoardService;
		public readonly MovesReceivedLocation Location;
		/// <summary>
		/// Defaults to false; only the InBoard branch of ShouldTrigger reads it.
		/// </summary>
		public readonly bool HasAlternativeShowingBehaviour;

		public BoardMovesReceivedControllerParams(
			[NotNull] string assetsTag,
			[NotNull] BoardMovesReceivedModel model,
			[NotNull] BoardSettings boardSettings,
			[NotNull] IBoardService boardService,
			MovesReceivedLocation location,
			bool hasAlternativeShowingBehaviour = false)
		{
			AssetsTag = assetsTag;
			Model = model;
			BoardSettings = boardSettings;
			BoardService = boardService;
			Location = location;
			HasAlternativeShowingBehaviour = hasAlternativeShowingBehaviour;
		}
	}
}
