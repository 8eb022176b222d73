/*
 * Places one island on the scrollable map at integer X and Y, with Data as an untyped payload for
 * IContentScrollData.
 */
using SF.Common.UI.ContentScroll;

namespace BRITEVEX.Saga.Model.World
{
	public class SagaWorldIslandConfigModel : IContentScrollData
	{
		public readonly string IslandId;

		public int X { get; private set; }
		public int Y { get; private set; }
		public object Data { get; private set; }

		public SagaWorldIslandConfigModel(string islandId, int x, int y, object data)
		{
			IslandId = islandId;
			X = x;
			Y = y;
			Data = data;
		}

		/// <summary>
		/// Empty's Data is a bare object, so an as-cast of it to SagaIslandPreviewModel yields
		/// null.
		/// </summary>
		public static SagaWorldIslandConfigModel Empty = new SagaWorldIslandConfigModel(string.Empty, 0, 0, new object());
	}
}
