/*
 * Gives the arena its hunt icon by asking the dynamic asset provider for the "hunt_icon" image on
 * each call, with no caching.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.Common.Interactor;

namespace BRITEVEX.XHunt.Arena.Interactor
{
	internal class XHuntArenaInteractor : IXHuntArenaInteractor
	{
		private readonly IXHuntDynamicAssetProvider _assetProvider;
		public XHuntArenaInteractor(IXHuntDynamicAssetProvider assetProvider)
		{
			_assetProvider = assetProvider;
		}

		public SpriteFrameSheet GetHuntIcon()
		{
			return _assetProvider.GetImage("hunt_icon");
		}
	}
}
