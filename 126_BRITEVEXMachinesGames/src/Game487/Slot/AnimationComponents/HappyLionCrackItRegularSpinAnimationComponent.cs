/*
 * Builds the regular-spin animation sequences, adding nudging-wild and coins-grab steps and a
 * postponed mega win popup around the sequences the base cash-slot component builds. Each override
 * runs its steps in series, and feature steps are added only when the feature is in the current
 * response. When coins grab is present, the bottom panel is disabled after the reels stop and
 * enabled again after the coins grab intro, before the win lines. The feature animation during the
 * general win lines is replaced by an empty action.
 */
using ApiCommunication.NETStandard.Response.Spin.Results.Combined;
using EventBus;
using EventBus.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotBaseComponents.ICashSlot;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Games.Game487.Slot.AnimationComponents
{
    internal class HappyLionCrackItRegularSpinAnimationComponent : CashSlotRegularSpinAnimationComponent
    {
        private readonly IEventBusService _eventBusService;

        public HappyLionCrackItRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent, IEventBusService eventBusService)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, promotionsRepositoryComponent)
        {
            _eventBusService = eventBusService;
        }

        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            // Win lines left from the last spin are disposed before the base idle-to-request
            // animation runs.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("Win Lines", "DisposeActions");
            builder.Add(base.BuildIdleToMakeRequestAnimation());

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("NudgingWildFeature", "Show Set");

            // Disables the panel for coins grab here, and GetFeatureAnimationBeforeWinLines
            // enables it again, so the two checks must use the same feature id.
            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                builder.Add(DisableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature"));
            }
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                builder.Add(EnableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature"));
            }
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // Replaces the base animation during the general win lines with nothing.
            return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            // A plain series builder is used here, since neither step depends on feature
            // availability.
            var builder = SeriesActionBuilder.CreateActionBuilder();

            // Requests the postponed mega win popup first, then runs the base after-win-lines
            // steps.
            builder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent")));
            builder.Add(base.GetFeatureAnimationAfterGeneralWinLines());

            return builder.Build();
        }
    }
}
