/*
 * Answers the bottom panel's questions about the current chase. Each property reads the chase
 * state from storage again by the context's ChaseId, so values follow the latest stored state
 * rather than a snapshot taken at construction. The icon is fetched from the dynamic asset
 * provider on every access, with no caching here.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Storage;

namespace BRITEVEX.XHunt.Arena.Interactor
{
	internal class XHuntArenaBottomInteractor : IXHuntArenaBottomInteractor
	{
		private readonly IXHuntDynamicAssetProvider _assetProvider;
		private readonly IXHuntStateStorage _storage;
		private readonly IXHuntContext _context;
		public XHuntArenaBottomInteractor(
			IXHuntDynamicAssetProvider assetProvider,
			IXHuntStateStorage storage,
			IXHuntContext context
		)
		{
			_assetProvider = assetProvider;
			_storage = storage;
			_context = context;
		}

		public SpriteFrameSheet HuntIcon
		{
			get
			{
				return _assetProvider.GetImage("hunt_icon");
			}
		}

		public bool HasPass => _storage.GetChaseState(_context.ChaseId)
			.HasPass;

		public bool ShowTriggerScreen => _storage.GetChaseState(_context.ChaseId)
			.Config
			.ShowTriggerScreen;

		public bool ShowPaymentScreen => _storage.GetChaseState(_context.ChaseId)
			.Config
			.ShowPaymentScreen;
	}
}
