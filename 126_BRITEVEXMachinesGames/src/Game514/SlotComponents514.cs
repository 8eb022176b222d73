/*
 * Extends game 486's components and replaces only the fake reels icon enumerator's config once
 * base configuration is done. Spin modes come from the power couple provider and rules from the
 * robin hood tall icon mapping.
 */
using ArtEngine.Core;
using BRITEVEX.Machines.Games.Game457.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game457;
using BRITEVEX.Machines.Games.Game484;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels;
using BRITEVEX.Machines.SlotEngine.Definitions.Network.Config.Model;

namespace BRITEVEX.Machines.Games.Game514
{
    internal class SlotComponents514 : Game486.SlotComponents486
    {
        #region Constructor

        public SlotComponents514(ComponentFactory controllerContext, BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        #endregion Constructor

        protected override void Configure()
        {
            // Runs first so the configuration below overrides whatever the base set on the same
            // component.
            base.Configure();

            this.Configure<FortuneReelFakeReelsIconEnumeratorComponent>(c =>
            {
                c.Config = new FakeReelsConfig(
                    new PowerCoupleReelsConfigProvider(),
                    new RobinHoodRulesConfigProvider(RobinHoodConstants.TallIconsMapping),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder());
                // Turns on changing the fake reels from the spin response, set alongside the new
                // config.
                c.UseChangeFakeReelsOnResponse = true;
            });
        }
    }
}
