/*
 * Supplies the arena header with the chase countdown, step progress and title art. CurrentChase
 * reads the state from storage by the context's ChaseId on each access, so every property reflects
 * the latest stored chase.
 */
using Monosyne.Sprite;
using SF.Common.Time;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Storage;

namespace BRITEVEX.XHunt.Arena.Interactor
{
	internal class XHuntArenaHeaderInteractor : IXHuntArenaHeaderInteractor
	{
		private readonly IXHuntContext _context;
		private readonly IXHuntStateStorage _storage;
		private readonly IDateTimeService _dateTimeService;
		private readonly IXHuntDynamicAssetProvider _assetProvider;
		public XHuntArenaHeaderInteractor(
			IXHuntContext context,
			IXHuntStateStorage storage,
			IDateTimeService dateTimeService,
			IXHuntDynamicAssetProvider assetProvider
		)
		{
			_context = context;
			_storage = storage;
			_dateTimeService = dateTimeService;
			_assetProvider = assetProvider;
		}

		private XHuntChaseState CurrentChase
		{
			get { return _storage.GetChaseState(_context.ChaseId); }
		}

		/// <summary>
		/// Milliseconds left until the chase EndDate, measured against UtcNow at the moment of the
		/// read. An EndDate 90 s ahead gives 90000, and a past EndDate gives a negative value.
		/// </summary>
		public float ChaseDurationMs
		{
			get
			{
				var endDate = CurrentChase.EndDate;
                var duration = endDate - _dateTimeService.UtcNow();
				var ms = (float) duration.TotalMilliseconds;

				return ms;
			}
		}

		public int ChaseSteps => CurrentChase.Steps;

		/// <summary>
		/// The maximum comes from the chase config, while ChaseSteps is the player's current count
		/// from the chase state.
		/// </summary>
		public int ChaseMaxSteps => CurrentChase.Config.TotalSteps;

		public SpriteFrameSheet GetHuntTitleIcon()
		{
			return _assetProvider.GetImage("dynamic_title");
		}

		public SpriteFrameSheet GetHuntIcon()
		{
			return _assetProvider.GetImage("hunt_icon");
		}
	}
}
