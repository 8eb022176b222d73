// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.MultiEngineFakeReelsIconEnumeratorComponent
// is used here but not held by this program: the multi-engine icon enumerators (the machines replace the plain ones with it)
// with each game field's fake reels config, which the machines set (Configs); the strips are the multi-engine ones (the engines'
// game configs). The configs, the promotions, the bet range and the event bus are kept for the machines that build on it.
using System;
using EventBus;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public partial class MultiEngineFakeReelsIconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        public MultiEngineFakeReelsIconEnumeratorComponent() { }

        public MultiEngineFakeReelsIconEnumeratorComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder, PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange,
            IEventBusService service)
            : base(game, configComponent, responseHolder)
        {
            PromotionEnabledProvider = promotionEnabledProvider;
            BetRange = betRange;
            EventBusService = service;
        }

        /// <summary>Each game field's fake reels config.</summary>
        public virtual IFakeReelsConfig[] Configs { get; set; }

        /// <summary>The random source of the strips (the game's).</summary>
        public virtual Random Random => Game?.Random ?? new Random();

        protected PromotionsRepositoryComponent PromotionEnabledProvider { get; }

        protected IBetRange BetRange { get; }

        protected IEventBusService EventBusService { get; }
    }
}
