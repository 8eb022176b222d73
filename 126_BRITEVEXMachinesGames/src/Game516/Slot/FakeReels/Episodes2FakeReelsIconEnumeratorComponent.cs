/*
 * Fake-reels icon enumerator that reacts to the simple event with id
 * "FortunesModeViewReelProviderUpdatedEvent" and passes every other event to the base handler. On
 * that event it sets the middle-reel replace rule to the provider's current middle-reel mode and
 * then reruns icon entity replacement on reel engine 0. Replacement runs three commands in order:
 * the tall-icon reels except reel 0, then reel 0 with the tall wild removed from its source, then
 * reel 2 with a size and source that depend on the middle-reel mode. SetConfig must be called
 * before the event arrives.
 */
using System.Linq;
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;

namespace BRITEVEX.Machines.Games.Game516.Slot.FakeReels
{
    public class Episodes2FakeReelsIconEnumeratorComponent : MultiEngineFakeReelsIconEnumeratorComponent
    {
        private readonly BetManager _betManager;
        private readonly FortuneReelModeViewReelProviderComponent _modeViewReelProviderComponent;
        private ISlotComponents516Configuration _configuration;

        public Episodes2FakeReelsIconEnumeratorComponent(Game game, MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder, PromotionsRepositoryComponent promotionEnabledProvider,
            IBetRange betRange, IEventBusService service, FortuneReelModeViewReelProviderComponent modeViewReelProviderComponent)
            : base(game, configComponent, responseHolder, promotionEnabledProvider, betRange, service)
        {
            _modeViewReelProviderComponent = modeViewReelProviderComponent;
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "FortunesModeViewReelProviderUpdatedEvent"))
            {
                // The mode is set before the replacement so the rule already sees the new mode
                // when the icons are swapped.
                FortuneReelReplaceMiddleReelRule.SetMode(_modeViewReelProviderComponent.CurrentMiddleReelMode);
                ReplaceIconsEntities();
                // The event is handled here and not forwarded to the base handler.
                return false;
            }
            return base.HandleEvent(e);
        }
        private void ReplaceIconsEntities() {

            var upperReelSize = new Size(1, 2);
            var replacingIconsSource = _configuration.ReplacingTallIconsSource;
            // LINQ Except drops reel 0 and also any duplicate reel ids.
            var reelsIndexesToReplaced = FortuneReelConstants.ReelsIdWithTallIcons.Except(new[] { 0 }).ToArray();
            // Despite its name this holds icon ids: the tall source without the tall wild index,
            // so reel 0 gets no tall wild from this pass.
            var reelsIndexesToRefused = replacingIconsSource.Except(new[] { _configuration.TallWildIconIndex }).ToArray();

            ReplaceIconsEntitiesOnUpperReels(upperReelSize, reelsIndexesToReplaced, replacingIconsSource);
            ReplaceIconsEntitiesOnUpperReels(upperReelSize, new [] { 0 }, reelsIndexesToRefused);

            // In Small mode reel 2 uses a 1 by 1 size with the small-icon source; otherwise it
            // keeps the 1 by 2 size and the tall source from above.
            if (_modeViewReelProviderComponent.CurrentMiddleReelMode == FortuneReelMiddleReelMode.Small)  {
                upperReelSize = new Size(1, 1);
                replacingIconsSource = FortuneReelConstants.ReplacingSmallIconsSource;
            }

            ReplaceIconsEntitiesOnUpperReels(upperReelSize, new[] { 2 }, replacingIconsSource);
        }
        private void ReplaceIconsEntitiesOnUpperReels(Size size, int[] reelsIds, int[] replacingIconsSource)
        {
            // Always targets engine 0 and the component's shared Random.
            new ReplaceIconsEntitiesOnUpperReelsCommand(ReelEngineComponent.ReelEngines[0], Random, size, reelsIds,
                replacingIconsSource).Execute();
        }

    }
}
