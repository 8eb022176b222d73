/*
 * On initialization, when the Jackpot Jones Game Mania repository reports the promo enabled,
 * builds an icon injector over the game's random source and the configured spun reels. It then
 * asks that injector to inject promotion icon 23, with icon 2 as the trigger on reel 2 and the
 * given probabilities.
 */
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.Infra;

namespace BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania
{
	internal class JackpotJonesGameManiaPromoInitializeComponent : PromotionsInitializeComponent
	{
		private readonly Game _game;
		private readonly JackpotJonesGameManiaPromoRepository _jackpotJonesGameManiaPromoRepository;

		public JackpotJonesGameManiaPromoInitializeComponent(PromotionsRepositoryComponent repositoryComponent, Game game)
		{
			_game = game;
			_jackpotJonesGameManiaPromoRepository = repositoryComponent.GetRepository<JackpotJonesGameManiaPromoRepository>();
		}

		protected override void OnInitialize()
		{
			if (!_jackpotJonesGameManiaPromoRepository.PromoEnabled)
			{
				return;
			}

			// Only one reel set, the static config's spun reels, is handed to the injector.
			var iconInjector = new PromotionsIconInjector(
				_game.Random,
				new[] { GameEnvironment.GameConfig.StaticConfig.SpinedReels }
			);

			// jjm promo unique symbol
			iconInjector.Inject(
				promotionIcon: 23,
				triggerIcon: 2,
				triggerProbability: 1,
				triggerReels: new List<int> { 2 },
				normalizedProbability: 5,
				animatableProbabilityIcons: new List<int> { 23, 20 }
			);
		}
	}
}
