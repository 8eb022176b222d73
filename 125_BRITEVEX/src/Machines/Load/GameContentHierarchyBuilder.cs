/*
 * Builds a game's content tree from a file storage, moves its "loading", "slot" and "bonus"
 * top-level children under its "common" child, and attaches the result beneath the shared
 * "Game/Common" node from the content provider. The returned hierarchy's release callback disposes
 * that shared node and then the storage.
 */
using System.Linq;
using ContentSystem;
using Monosyne.Storage;

namespace BRITEVEX.Machines.Load 
{
	public class GameContentHierarchyBuilder
	{
		private readonly IContentBuilder _contentBuilder;
		private readonly IContentProvider _contentProvider;

		public GameContentHierarchyBuilder(IContentBuilder contentBuilder, IContentProvider contentProvider)
		{
			_contentBuilder = contentBuilder;
			_contentProvider = contentProvider;
		}

		public ContentHierarchy Build(IFileStorage storage)
		{
			var gameNode = new ContentHierarchyBuilder(_contentBuilder).Build(storage);

			RebuildHierarchy(gameNode);

			var gameCommonContentNode = _contentProvider.Get("Game/Common");
			gameCommonContentNode.AddChild(gameNode);

			return new ContentHierarchy(gameNode, () =>
			{
				gameCommonContentNode.Dispose();
				storage.Dispose();
			});
		}

		private static void RebuildHierarchy(ContentNode node)
		{
			// Nothing moves if there is no "common" child; each of the three keys moves only when
			// present, and only its first match is used.
			var commonNode = node.Children.FirstOrDefault(n => n.Key == "common");
			if (commonNode != null)
			{
				var loadingNode = node.Children.FirstOrDefault(n => n.Key == "loading");
				if (loadingNode != null)
				{
					loadingNode.Parent = commonNode;
				}

				var slotNode = node.Children.FirstOrDefault(n => n.Key == "slot");
				if (slotNode != null)
				{
					slotNode.Parent = commonNode;
				}

				var bonusNode = node.Children.FirstOrDefault(n => n.Key == "bonus");
				if (bonusNode != null)
				{
					bonusNode.Parent = commonNode;
				}
			}
		}
	}
}
