/*
 * Prepares the reels for the stacked scatter promo once at initialization, doing nothing when the
 * promo is off. It shows the promo indicator if the reel scene has one and passes the static, free
 * spin, regular and gift spin reel strips to an icon injector. The injector stretches the first
 * scatter icon using the slot row count and 2. The start game response's spun reels are then
 * rebuilt from the static strips.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StackedScatter
{
    internal class StackedScatterPromoInitializeComponent : PromotionsInitializeComponent
    {
        private const string PromotionIndicatorName = "scatter_promo_indicator";
        private readonly StackedScatterPromoRepository _repository;

        public StackedScatterPromoInitializeComponent(PromotionsRepositoryComponent repositoryComponent)
        {
            _repository = repositoryComponent.GetRepository<StackedScatterPromoRepository>();
        }

        protected override void OnInitialize()
        {
            if (!_repository.PromoEnabled)
            {
                return;
            }

            var promotionIndicator = Scenes.ReelScene.FindById<ControlNode>(PromotionIndicatorName);
            // The indicator is optional; when no node has this id, the show event is skipped.
            promotionIndicator?.PostStateMachineEvent("show");

            var injector = new PromotionsIconInjector(Scenes.ReelScene.Game.Random, new[]
            {
                GameEnvironment.GameConfig.StaticConfig.SpinedReels,
                GameEnvironment.GameConfig.FreeSpinConfig.SpinedReels,
                GameEnvironment.GameConfig.RegularSpinConfig.SpinedReels,
                GameEnvironment.GameConfig.GiftSpinConfig.SpinedReels
            });
            // The stretch is applied before the start reels are rebuilt below, so the rebuild
            // works from strips the injector has already been given.
            injector.Stretch(Params.ScatterIcons[0], Params.SlotRows, 2);

            var staticSpinedReels = GameEnvironment.GameConfig.StaticConfig.SpinedReels;
            if (staticSpinedReels != null)
            {
                // The rebuild is skipped when the static config has no spun reels, leaving the
                // start response unchanged.
                StartGameResponse.SpinedReels = ReelsProbe.ToLineReel(ReelsProbe.PrepareSpinedReels(Params,
                    staticSpinedReels, GameEnvironment.RootScene.Game.Random, true));
            }
        }
    }
}
